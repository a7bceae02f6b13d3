namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kampanyanın taşıdığı etkinin türü.
/// </summary>
public enum KampanyaEtkiTipi
{
    /// <summary>
    /// Yüzde indirim.
    /// </summary>
    YuzdeIndirim = 1,

    /// <summary>
    /// Tutar indirimi.
    /// </summary>
    TutarIndirim = 2,

    /// <summary>
    /// Birim fiyat sabit tutara indirilir.
    /// </summary>
    SabitFiyat = 3,

    /// <summary>
    /// Ürün ücretsiz verilir.
    /// </summary>
    BedavaUrun = 4
}
