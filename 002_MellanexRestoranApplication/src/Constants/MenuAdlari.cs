/*
 * Holds menu names as string constants. Every value is spelled exactly like its field name, uses
 * only ASCII letters with no separators, and differs from every other value.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Because each value equals its field name, nameof on a field gives the same text. The constants
/// still pin the strings if a field is renamed. Being const, they are inlined into callers, so an
/// edited value takes effect only after dependent code is rebuilt.
/// </summary>
public static class MenuAdlari
{
    /// <summary>
    /// Casing is part of each value: under ordinal comparison "personeller" does not equal
    /// Personeller, and upper-casing under a Turkish culture maps i to dotted İ, which would change
    /// values such as this one.
    /// </summary>
    public const string Personeller = "Personeller";
    public const string Profil = "Profil";
    public const string ArayuzTercihleri = "ArayuzTercihleri";
    public const string KodSablonlari = "KodSablonlari";
    public const string MusteriTurleri = "MusteriTurleri";
    public const string RolTanimlari = "RolTanimlari";
    public const string Bildirimler = "Bildirimler";
    public const string Lisans = "Lisans";
    public const string SistemAyarlari = "SistemAyarlari";
    public const string SecenekSablonlari = "SecenekSablonlari";
    public const string Salonlar = "Salonlar";
    public const string Masalar = "Masalar";
    public const string KdsIstasyonlari = "KdsIstasyonlari";
    public const string UrunKategorileri = "UrunKategorileri";
    public const string Urunler = "Urunler";
    public const string UrunSecenekGruplari = "UrunSecenekGruplari";
    public const string UrunSecenekleri = "UrunSecenekleri";
    public const string OdemeTipleri = "OdemeTipleri";
    public const string Tedarikciler = "Tedarikciler";
    /// <summary>
    /// Cariler and CariHesaplar are two separate values, as are KdsKuyrugu and KdsTeslimi, and
    /// Kasalar and KasaOturumlari. Picking the wrong member of such a pair silently refers to a
    /// different menu.
    /// </summary>
    public const string Cariler = "Cariler";
    public const string StokKalemleri = "StokKalemleri";
    public const string UrunReceteleri = "UrunReceteleri";
    public const string KasaOturumlari = "KasaOturumlari";
    public const string Adisyonlar = "Adisyonlar";
    public const string Odemeler = "Odemeler";
    public const string KdsKuyrugu = "KdsKuyrugu";
    public const string KdsTeslimi = "KdsTeslimi";
    public const string StokHareketleri = "StokHareketleri";
    public const string StokTalepleri = "StokTalepleri";
    public const string StokTransferleri = "StokTransferleri";
    public const string SatinAlmaSiparisleri = "SatinAlmaSiparisleri";
    public const string StokSayimlari = "StokSayimlari";
    public const string Raporlar = "Raporlar";
    public const string PazarYeriAyarlari = "PazarYeriAyarlari";
    public const string PazarYeriSiparisleri = "PazarYeriSiparisleri";
    public const string Yazicilar = "Yazicilar";
    public const string Fisler = "Fisler";
    public const string Iadeler = "Iadeler";
    public const string TartiAyarlari = "TartiAyarlari";
    public const string CariHesaplar = "CariHesaplar";
    public const string Oturumlar = "Oturumlar";
    public const string Cihazlar = "Cihazlar";
    public const string Kuryeler = "Kuryeler";
    public const string Teslimatlar = "Teslimatlar";
    public const string MobilKopru = "MobilKopru";
    public const string Surum = "Surum";
    public const string Subeler = "Subeler";
    public const string MerkezPaylasim = "MerkezPaylasim";
    public const string SubeUrunFiyatlari = "SubeUrunFiyatlari";
    public const string OkcCihazlari = "OkcCihazlari";
    public const string AramaCihazlari = "AramaCihazlari";
    /// <summary>
    /// QrMenu keeps the mixed-case "Qr" spelling, the same form used by the Qr-prefixed event names
    /// in OlayTipleri.
    /// </summary>
    public const string QrMenu = "QrMenu";
    /// <summary>
    /// This is a menu name only; the configuration keys in KurulumSabitleri just share the word as
    /// their section prefix and are separate strings.
    /// </summary>
    public const string Kurulum = "Kurulum";
    public const string Yetkiler = "Yetkiler";
    public const string Yedek = "Yedek";
    public const string TicariBelgeler = "TicariBelgeler";
    public const string Bankalar = "Bankalar";
    public const string BankaHareketler = "BankaHareketler";
    public const string Kasalar = "Kasalar";
    public const string KasaHareketler = "KasaHareketler";
    public const string Demirbaslar = "Demirbaslar";
    public const string DemirbasSayimlari = "DemirbasSayimlari";
    public const string Depolar = "Depolar";
    public const string Markalar = "Markalar";
    public const string OlcuBirimleri = "OlcuBirimleri";
    public const string CariGruplari = "CariGruplari";
    public const string MasrafMerkezleri = "MasrafMerkezleri";
    public const string Hizmetler = "Hizmetler";
    public const string Modeller = "Modeller";
    public const string ParaBirimleri = "ParaBirimleri";
    public const string CekSenetler = "CekSenetler";
    public const string HesapPlanlari = "HesapPlanlari";
    public const string MuhasebeFisleri = "MuhasebeFisleri";
    public const string GiderTurleri = "GiderTurleri";
    public const string GiderFisleri = "GiderFisleri";
    public const string Virmanlar = "Virmanlar";
    public const string PersonelAvanslari = "PersonelAvanslari";
    public const string Sozlesmeler = "Sozlesmeler";
    public const string GelirFisleri = "GelirFisleri";
    public const string GelirGiderRaporu = "GelirGiderRaporu";
    public const string ServisFisleri = "ServisFisleri";
    public const string UretimEmirleri = "UretimEmirleri";
    public const string UretimBilesenleri = "UretimBilesenleri";
    /// <summary>
    /// Both the E and the B are capitals, so a lookup spelled "Ebelgeler" would not match under
    /// ordinal comparison.
    /// </summary>
    public const string EBelgeler = "EBelgeler";
    public const string Kontor = "Kontor";
    public const string OdaTipleri = "OdaTipleri";
    public const string Odalar = "Odalar";
    public const string Misafirler = "Misafirler";
    public const string Rezervasyonlar = "Rezervasyonlar";
    public const string Konaklamalar = "Konaklamalar";
    public const string Kampanyalar = "Kampanyalar";
    public const string KomboBilesenleri = "KomboBilesenleri";
}
