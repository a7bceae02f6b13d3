using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Income voucher; the account and till links are optional.
/// </summary>
public class GelirFisiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string Baslik { get; set; } = string.Empty;

    public Guid? CariId { get; set; }

    // Navigasyon özellik (Cari.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? CariAdi { get; set; }

    public Guid? KasaId { get; set; }

    // Navigasyon özellik (Kasa.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? KasaAdi { get; set; }

    public DateTime Tarih { get; set; }

    public decimal Tutar { get; set; }

    /// <summary>
    /// VAT rate stored next to the amount; Tutar alone does not show whether VAT is included.
    /// </summary>
    public decimal KdvOrani { get; set; }

    public GelirOdemeTipi OdemeTipi { get; set; }

    public string? BelgeNo { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
