namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Cihazın hangi uygulamadan bağlandığını belirtir.
/// </summary>
public enum CihazUygulamasi
{
    /// <summary>
    /// Türü bilinmiyor.
    /// </summary>
    Bilinmiyor = 1,

    /// <summary>
    /// KotayaGirerMi checks only CihazSabitleri.KotaDisiUygulamalar, so a new value counts against
    /// the device quota unless it is added to that list.
    /// </summary>
    Pos = 2,
    HizliSatis = 3,
    Kds = 4,
    Stok = 5,
    Yonetim = 6,
    GarsonMobil = 7,
    BossMobil = 8,
    KuryeMobil = 9,
    MudurMobil = 10,
    QrMenu = 11,
    Clamp64 = 12
}
