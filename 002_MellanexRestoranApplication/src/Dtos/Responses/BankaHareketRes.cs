/*
 * Flat row tied to one BankaId and an optional CariId, each with a nullable display name next to
 * it. It also carries a BankaHareketTuru, a Tarih, a decimal Tutar, optional DekontNo and Aciklama
 * text, and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class BankaHareketRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public Guid BankaId { get; set; }

    public string? BankaAdi { get; set; }

    /// <summary>
    /// Nullable Guid, so a row may carry no CariId at all; readers must handle null both here and
    /// in CariAdi.
    /// </summary>
    public Guid? CariId { get; set; }

    public string? CariAdi { get; set; }

    public BankaHareketTuru Tur { get; set; }

    public DateTime Tarih { get; set; }

    public decimal Tutar { get; set; }

    public string? DekontNo { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
