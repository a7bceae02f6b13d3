/*
 * Startup log messages and the log source name, covering migrations, endpoint and role seeding,
 * swallowed task errors and an invalid data key.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class BaslangicGunlukleri
{
    public const string GocTamamlandi = "Başlangıç göçleri tamamlandı";
    public const string GocBekliyor = "Başlangıç göçleri yapılamadı, veritabanı beklenecek";
    public const string KaynakAdi = "Baslangic";
    public const string SeedTamamlandi = "Uç nokta ve rol yetkileri seedlendi";
    public const string SeedBekliyor = "Uç nokta seedi yapılamadı, veritabanı beklenecek";
    public const string GozlenmemisHata = "Gözlenmemiş görev hatası yutuldu";
    public const string YakalanmamisHata = "Yakalanmamış hata";
    /// <summary>
    /// The text assumes GuvenlikSabitleri.VeriAnahtariYolu and its 32-byte AnahtarUzunlugu; change
    /// them together.
    /// </summary>
    public const string VeriAnahtariGecersiz = "Guvenlik:VeriAnahtari 32 baytlik base64 degil; hassas alan yazan her istek hata verecek";
}
