/*
 * Request with optional Kod and Kategori, an AlisTarihi, an AlisBedeli and an AmortismanOrani;
 * Durum defaults to Kullanimda and Aktif to true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class DemirbasReq : MellanexDto
{
    public string? Kod { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kategori { get; set; }
    public DateTime AlisTarihi { get; set; }
    public decimal AlisBedeli { get; set; }
    /// <summary>
    /// AmortismanOrani is a bare decimal, so this class does not settle whether 20 or 0.20
    /// expresses a rate.
    /// </summary>
    public decimal AmortismanOrani { get; set; }
    public DemirbasDurumu Durum { get; set; } = DemirbasDurumu.Kullanimda;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
