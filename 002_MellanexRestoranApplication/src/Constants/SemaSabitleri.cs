/*
 * Holds the settings and log texts for preparing the database schema: the administrative database
 * name, the wait bounds between retries, a backup time limit, and the configuration keys read for
 * connection strings.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Veritabanı şemasını oluşturma ve güncelleme sabitleri.
/// </summary>
public static class SemaSabitleri
{
    public const string YonetimVeritabani = "postgres";

    public const int IlkBeklemeSaniye = 2;

    public const int EnCokBeklemeSaniye = 30;

    public const string KurulumTamamlandi = "Veritabani semasi hazir";

    public const string AuthSemasiHazir = "Kimlik semasi hazir";

    public const string AuthSemasiGuncellendi = "Kimlik şemasına {Sayi} eksik tablo/sütun eklendi";

    public const int YedekEnCokDakika = 10;

    public const string YedekAtlandi = "Güncelleme öncesi yedek alınamadı; şema güncellemesi yedeksiz sürdürülüyor";

    public const string KurulumBekliyor = "Veritabani semasi kurulamadi, yeniden denenecek";

    public const string SemaHazirlaniyor = "Veritabanı şeması hazırlanıyor";

    /// <summary>
    /// The keys use the colon-separated section path of .NET configuration;
    /// ConnectionStrings:PostgreSQL is the PostgreSQL entry under ConnectionStrings.
    /// </summary>
    public static readonly string[] BaglantiAnahtarlari = { "ConnectionStrings:PostgreSQL", "Auth:ConnectionString" };
}
