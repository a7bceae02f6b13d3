namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Yedekleme uygulama sabitleri: araç, dosya ve yapılandırma adları ile mesaj metinleri.
/// </summary>
public static class YedekSabitleri
{
    /// <summary>pg_dump aracı.</summary>
    public const string PgDumpAraci = "pg_dump";

    /// <summary>PostgreSQL restore aracı.</summary>
    public const string PgRestoreAraci = "pg_restore";

    /// <summary>PostgreSQL dağıtımının klasör adı.</summary>
    public const string PgKlasorAdi = "pgsql";

    /// <summary>pg_dump yolu için yapılandırma anahtarı.</summary>
    public const string YapilandirmaYolAnahtari = "Yedek:PgDumpYolu";

    /// <summary>Restore aracı yolu için yapılandırma anahtarı.</summary>
    public const string PgRestoreYolAnahtari = "Yedek:PgRestoreYolu";

    /// <summary>Geri yükleme metni — araç bulunamadı.</summary>
    public const string PgRestoreBulunamadi = "PostgreSQL geri yukleme araci (pg_restore) bulunamadi.";

    /// <summary>Geri yükleme metni — arşivde DB dosyası yok.</summary>
    public const string ArsivVeritabaniYok = "Yedek arsivinde veritabani dosyasi bulunamadi.";

    /// <summary>Geri yükleme metni — araç hata.</summary>
    public const string GeriYuklemeBasarisiz = "Yedek geri yuklenemedi.";

    /// <summary>Yapılandırmadaki bağlantı dizisinin anahtarı.</summary>
    public const string BaglantiAnahtari = "ConnectionStrings:PostgreSQL";

    /// <summary>İndirilen yedek dosyasının öneki.</summary>
    public const string DosyaOneki = "mellanex-yedek";

    /// <summary>İndirilen yedek dosyasının uzantısı.</summary>
    public const string DosyaUzantisi = ".backup";

    /// <summary>Yedeğin içerik tipi.</summary>
    public const string IcerikTipi = "application/octet-stream";

    // --- Tam yedek (veritabanı + lisans + yapılandırma) ---

    /// <summary>Tam yedek arşivinin uzantısı.</summary>
    public const string ArsivUzantisi = ".zip";

    /// <summary>Tam yedek arşivinin içerik tipi.</summary>
    public const string ArsivIcerikTipi = "application/zip";

    /// <summary>Arşivdeki veritabanı dosyasının adı.</summary>
    public const string ArsivVeritabaniAdi = "veritabani.backup";

    /// <summary>Arşivdeki kimlik veritabanı dosyasının adı.</summary>
    public const string ArsivKimlikVeritabaniAdi = "kimlik.backup";

    /// <summary>Kimlik veritabanı bağlantı dizisinin anahtarı.</summary>
    public const string KimlikBaglantiAnahtari = "Auth:ConnectionString";

    /// <summary>Arşivdeki lisans dosyasının adı.</summary>
    public const string ArsivLisansAdi = "lisans.key";

    /// <summary>Arşivdeki yapılandırma dosyasının adı.</summary>
    public const string ArsivYapilandirmaAdi = "appsettings.Production.json";

    /// <summary>Arşiv içindeki bilgi dosyasının adı.</summary>
    public const string ArsivBilgiAdi = "BILGI.txt";

    /// <summary>İşletme lisans anahtarı dosyasının adı.</summary>
    public const string LisansDosyaAdi = "lisans.key";

    /// <summary>Sunucu klasör adı.</summary>
    public const string SunucuKlasorAdi = "sunucu";

    /// <summary>Kalıcı veri kökü ortam değişkeni.</summary>
    public const string VeriKokuOrtamAnahtari = "MELLANEX_VERI_KOKU";

    /// <summary>Arşiv bilgi dosyası metni.</summary>
    public const string ArsivBilgiMetni =
        "MELLANEX tam yedek.\r\n" +
        "- veritabani.backup : pg_dump (-Fc) tum veriyi icerir; urun/kategori fotograflari ve QR logo veritabaninda bytea olarak saklandigi icin bu dosyadadir.\r\n" +
        "- lisans.key : isletme lisans anahtari (ayni makineye geri yuklemede kullanilir).\r\n" +
        "- appsettings.Production.json : Guvenlik:VeriAnahtari dahil yapilandirma; sifreli sirlar (odeme/pazar yeri anahtarlari) bu anahtar olmadan cozulemez.\r\n" +
        "UYARI: Bu arsiv veri anahtarini ve sirlari icerir; guvenli saklayin.\r\n" +
        "Geri yukleme: pg_restore ile veritabani.backup, ardindan lisans.key ve yapilandirma yerlerine kopyalanir.\r\n";

    /// <summary>UTC zaman damgası biçimi: <c>yyyyMMdd-HHmmss</c>.</summary>
    public const string ZamanBicimi = "yyyyMMdd-HHmmss";

    /// <summary>pg_dump bulunamadı.</summary>
    public const string PgDumpBulunamadi = "PostgreSQL yedekleme aracı (pg_dump) bulunamadı.";

    /// <summary>Bağlantı bilgisi okunamadı.</summary>
    public const string BaglantiCozulemedi = "Veritabanı bağlantı bilgisi okunamadı.";

    /// <summary>pg_dump çıktı döndürmedi.</summary>
    public const string YedekBasarisiz = "Veritabanı yedeği oluşturulamadı.";
}
