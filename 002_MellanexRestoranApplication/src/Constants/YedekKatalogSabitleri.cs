/*
 * Defines the backup archive contract: the format version, the data file name inside the archive,
 * the download name prefix, the short reserved keys, the excluded tables, the system column names,
 * the table groups and the user-facing error messages. The two sets use ordinal comparison, so
 * table and column names must match case exactly. Gruplar is an ordered list of name prefixes in
 * which more specific prefixes such as KasaOturum, KdsKuyruk and TicariStok come before the
 * shorter Kasa, Kds and Stok, which map to other groups. Tables that appear in no group fall under
 * DigerGrubu.
 */
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Yedek katmanının değişmez sözleşmesi: arşivin biçimi, sistem sütunları,
/// yedek dışı tablolar ve tabloların gruplanışı.
/// </summary>
public static class YedekKatalogSabitleri
{
    /// <summary>Arşivin biçim sürümü.</summary>
    public const int Surum = 1;

    /// <summary>Zarfın içindeki veri dosyasının adı.</summary>
    public const string ArsivVeriAdi = "yedek.json";

    /// <summary>İndirilen yedek dosyasının adının öneki.</summary>
    public const string DosyaOneki = "mellanex-veri-yedegi";

    /// <summary>
    /// All five reserved keys begin with an underscore and are distinct from one another.
    /// </summary>
    public const string AnahtarSatirNo = "_k";
    public const string AnahtarReferans = "_r";
    public const string AnahtarReferansTablosu = "_t";

    public const string AnahtarDisReferans = "_d";

    public const string AnahtarMerkezi = "_m";

    /// <summary>Yedeğe alınmayan tablolar.</summary>
    public static readonly IReadOnlySet<string> HaricTablolar =
        new HashSet<string>(StringComparer.Ordinal)
        {
            "Audits", "Cihazlar", "IsletmeProfilleri", "OlayKuyruklari",
            "PersonelBildirimleri", "PersonelCihazJetonlari", "PersonelOturumlari",
            "SenkronKayitlari", "Subeler",
            "MobilKopruAyarlari", "MerkezPaylasimIstegi", "KuryeKonumKayitlari",
            "QrMenuAyarlari"
        };

    /// <summary>
    /// SistemSutunlari holds five of these six names; RowIsActive, the value of AktiflikSutunu, is
    /// not in that set.
    /// </summary>
    public const string KimlikSutunu = "Id";
    public const string SubeSutunu = "SubeId";
    public const string AktiflikSutunu = "RowIsActive";
    public const string SilinmeSutunu = "RowIsDeleted";
    public const string OlusturmaSutunu = "RowCreatedDate";
    public const string GuncellemeSutunu = "RowUpdatedDate";

    /// <summary>Sistem tarafından yönetilen sütunlar.</summary>
    public static readonly IReadOnlySet<string> SistemSutunlari =
        new HashSet<string>(StringComparer.Ordinal)
        {
            "Id", "SubeId", "RowIsDeleted", "RowCreatedDate", "RowUpdatedDate"
        };

    /// <summary>Hiçbir grupta görünmeyen tabloların grubu.</summary>
    public const string DigerGrubu = "Diğer";

    /// <summary>Tablo adı öneki ve ait olduğu grup.</summary>
    public static readonly IReadOnlyList<(string Onek, string Grup)> Gruplar =
    [
        ("KasaOturum", "Satış"),
        ("KdsKuyruk", "Satış"),
        ("MasaRezervasyon", "Satış"),
        ("TicariStok", "Stok ve satın alma"),
        ("Urun", "Menü"),
        ("Secenek", "Menü"),
        ("Kombo", "Menü"),
        ("KisiselKategori", "Menü"),
        ("QrMenuUrun", "Menü"),
        ("SubeUrunFiyat", "Menü"),
        ("Kampanya", "Menü"),
        ("Marka", "Menü"),
        ("Model", "Menü"),
        ("Salon", "Mekân ve cihaz"),
        ("Masa", "Mekân ve cihaz"),
        ("Kds", "Mekân ve cihaz"),
        ("Yazici", "Mekân ve cihaz"),
        ("OkcCihaz", "Mekân ve cihaz"),
        ("Tarti", "Mekân ve cihaz"),
        ("Arama", "Mekân ve cihaz"),
        ("Stok", "Stok ve satın alma"),
        ("Depo", "Stok ve satın alma"),
        ("SatinAlma", "Stok ve satın alma"),
        ("Tedarikci", "Stok ve satın alma"),
        ("Uretim", "Stok ve satın alma"),
        ("OlcuBirim", "Stok ve satın alma"),
        ("Demirbas", "Stok ve satın alma"),
        ("Adisyon", "Satış"),
        ("Odeme", "Satış"),
        ("QrSiparis", "Satış"),
        ("PazarYeri", "Satış"),
        ("Teslimat", "Satış"),
        ("Kurye", "Satış"),
        ("Rezervasyon", "Satış"),
        ("ServisFis", "Satış"),
        ("Misafir", "Satış"),
        ("Konaklama", "Satış"),
        ("Oda", "Satış"),
        ("Cari", "Cari ve muhasebe"),
        ("Banka", "Cari ve muhasebe"),
        ("Kasa", "Cari ve muhasebe"),
        ("Virman", "Cari ve muhasebe"),
        ("Gider", "Cari ve muhasebe"),
        ("Gelir", "Cari ve muhasebe"),
        ("HesapPlan", "Cari ve muhasebe"),
        ("Muhasebe", "Cari ve muhasebe"),
        ("Masraf", "Cari ve muhasebe"),
        ("CekSenet", "Cari ve muhasebe"),
        ("TicariBelge", "Cari ve muhasebe"),
        ("EBelge", "Cari ve muhasebe"),
        ("ParaBirim", "Cari ve muhasebe"),
        ("Sozlesme", "Cari ve muhasebe"),
        ("Hizmet", "Cari ve muhasebe"),
        ("Kontor", "Cari ve muhasebe"),
        ("MusteriTur", "Cari ve muhasebe"),
        ("Personel", "Personel ve yetki"),
        ("RolTanim", "Personel ve yetki"),
        ("RolYetki", "Personel ve yetki"),
    ];

    /// <summary>Yüklemede aktif şubenin çözülemediği bilindik başarısızlık.</summary>
    public const string SubeCozulemedi = "Aktif şube bulunamadı.";

    /// <summary>
    /// Messages without placeholders are shown as they are; TabloBilinmiyor and YuklemeBasarisiz
    /// below are format strings.
    /// </summary>
    public const string SurumDesteklenmiyor = "Bu yedek dosyasının sürümü desteklenmiyor.";
    public const string DosyaGecersiz = "Yedek dosyası okunamadı.";
    /// <summary>
    /// The business and branch mismatch messages differ only in which owner fails to match.
    /// </summary>
    public const string IsletmeUyusmuyor = "Bu yedek başka bir işletmeye ait; yalnız alındığı işletmeye yüklenebilir.";
    public const string SubeUyusmuyor = "Bu yedek başka bir şubeye ait; yalnız alındığı şubeye yüklenebilir.";
    public const string TabloSecilmedi = "Yedeklenecek en az bir tablo seçin.";
    /// <summary>
    /// One slot for the table name: string.Format(TabloBilinmiyor, "X") gives "Yedekte bilinmeyen
    /// tablo var: X".
    /// </summary>
    public const string TabloBilinmiyor = "Yedekte bilinmeyen tablo var: {0}";
    /// <summary>
    /// Two slots, table then reason: with "Urunler" and "zaman aşımı" the message reads "Yedek geri
    /// yüklenemedi: Urunler tablosu, zaman aşımı".
    /// </summary>
    public const string YuklemeBasarisiz = "Yedek geri yüklenemedi: {0} tablosu, {1}";
}
