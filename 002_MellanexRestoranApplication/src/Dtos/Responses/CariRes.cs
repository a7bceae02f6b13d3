/*
 * Full record keyed by Id, holding identity and contact strings, an optional MusteriTuruId with
 * its flattened name, tax fields, financial defaults and an Aktif flag. It is the row type that
 * CariAramaRes returns in Kayitlar.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string Ad { get; set; } = string.Empty;

    public CariTuru Tur { get; set; }

    /// <summary>
    /// Non-nullable and defaulted to empty, while Adres and most other text fields here are
    /// nullable.
    /// </summary>
    public string Telefon { get; set; } = string.Empty;

    public string? Adres { get; set; }

    public string? Kod { get; set; }

    /// <summary>
    /// Null means no MusteriTuru is linked, so readers must handle null both here and in
    /// MusteriTuruAdi.
    /// </summary>
    public Guid? MusteriTuruId { get; set; }

    // Navigasyon özellik (MusteriTuru) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? MusteriTuruAdi { get; set; }

    public string? Yetkili { get; set; }

    public string? Eposta { get; set; }

    public string? VergiDairesi { get; set; }

    public string? VergiNo { get; set; }

    /// <summary>
    /// Kept separate from the nullable GibEtiketi, so this flag can be true while GibEtiketi is
    /// still null.
    /// </summary>
    public bool EFaturaMukellefiMi { get; set; }

    public string? GibEtiketi { get; set; }

    public decimal AcilisBakiyesi { get; set; }

    public decimal RiskLimiti { get; set; }

    public short VadeGunu { get; set; }

    public string? Notlar { get; set; }

    public bool Aktif { get; set; }
}
