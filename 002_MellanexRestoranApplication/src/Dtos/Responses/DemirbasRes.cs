/*
 * Record keyed by Id with a required Ad, optional Kod and Kategori strings, AlisTarihi and
 * AlisBedeli, an AmortismanOrani, a DemirbasDurumu and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DemirbasRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string Ad { get; set; } = string.Empty;

    public string? Kod { get; set; }

    public string? Kategori { get; set; }

    public DateTime AlisTarihi { get; set; }

    public decimal AlisBedeli { get; set; }

    /// <summary>
    /// A decimal with no scale fixed here, so the form of the rate is decided by the code that
    /// fills it.
    /// </summary>
    public decimal AmortismanOrani { get; set; }

    public DemirbasDurumu Durum { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
