using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Expense voucher; the cost centre and account links are optional.
/// </summary>
public class GiderFisiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public Guid GiderTuruId { get; set; }

    // Navigasyon özellik (GiderTuru.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? GiderTuruAdi { get; set; }

    public Guid? MasrafMerkeziId { get; set; }

    // Navigasyon özellik (MasrafMerkezi.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? MasrafMerkeziAdi { get; set; }

    public Guid? CariId { get; set; }

    // Navigasyon özellik (Cari.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? CariAdi { get; set; }

    public DateTime Tarih { get; set; }

    public decimal Tutar { get; set; }

    /// <summary>
    /// VAT rate kept next to the amount, as on the income voucher.
    /// </summary>
    public decimal KdvOrani { get; set; }

    public GiderOdemeTipi OdemeTipi { get; set; }

    public string? BelgeNo { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
