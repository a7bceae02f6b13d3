using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Cihaz uygulamalarına ait sabitler.
/// </summary>
public static class CihazSabitleri
{
    /// <summary>
    /// Cihaz kotasına sayılmayan uygulamalar.
    /// </summary>
    public static readonly CihazUygulamasi[] KotaDisiUygulamalar =
    [
        CihazUygulamasi.BossMobil,
        CihazUygulamasi.KuryeMobil,
        CihazUygulamasi.MudurMobil
    ];

    /// <summary>
    /// Cihaz kotasına sayılan uygulamalar.
    /// </summary>
    public static readonly CihazUygulamasi[] KotaliUygulamalar =
    [
        CihazUygulamasi.Yonetim,
        CihazUygulamasi.Pos,
        CihazUygulamasi.HizliSatis,
        CihazUygulamasi.Kds,
        CihazUygulamasi.Stok,
        CihazUygulamasi.GarsonMobil
    ];

    /// <summary>
    /// Uygulamanın cihaz kotasına sayılıp sayılmadığını döner.
    /// </summary>
    public static bool KotayaGirerMi(CihazUygulamasi uygulama) =>
        !KotaDisiUygulamalar.Contains(uygulama);

    /// <summary>
    /// Uygulamanın ekranda gösterilen adı.
    /// </summary>
    public static string TurAdi(CihazUygulamasi uygulama) => uygulama switch
    {
        CihazUygulamasi.Pos => "POS",
        CihazUygulamasi.HizliSatis => "Hızlı Satış",
        CihazUygulamasi.Kds => "KDS",
        CihazUygulamasi.Stok => "Stok",
        CihazUygulamasi.Yonetim => "Yönetim",
        CihazUygulamasi.GarsonMobil => "Garson Mobil",
        CihazUygulamasi.BossMobil => "Boss Mobil",
        CihazUygulamasi.KuryeMobil => "Kurye Mobil",
        CihazUygulamasi.MudurMobil => "Müdür Mobil",
        _ => "Cihaz"
    };
}
