/*
 * Request with an Ad, an optional Kod, a Fiyat, a KdvOrani and an optional Aciklama; Aktif
 * defaults to true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class HizmetReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public decimal Fiyat { get; set; }
    public decimal KdvOrani { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
