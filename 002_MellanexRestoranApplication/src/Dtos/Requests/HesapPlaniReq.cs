/*
 * Request where Kod and Ad are non-null, and UstHesapKodu refers to a parent by its code string
 * rather than by a Guid.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class HesapPlaniReq : MellanexDto
{
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public HesapTuru Tur { get; set; }
    public string? UstHesapKodu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
