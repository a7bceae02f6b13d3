using System.Security.Cryptography;
using System.Text;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// İptal edilmiş anahtarların özetlerinin tutulduğu kayıt (IS-26).
/// </summary>
public static class LisansIptalKaydi
{
    /// <summary>
    /// Doluysa kayıt yalnızca bu klasörde tutulur. <c>null</c> iken lisans anahtar dosyasının
    /// yazma yolunun ve varsa kalıcı yolunun klasörleri kullanılır.
    /// </summary>
    public static string? KayitKlasoru { get; set; }

    /// <summary>Anahtarın kırpılmış hâlinin SHA-256 özetini onaltılık metin olarak verir.</summary>
    public static string Ozetle(string anahtar)
        => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(anahtar.Trim())));

    /// <summary>
    /// Kaydın bulunabileceği dosya yollarını sırayla verir.
    /// </summary>
    internal static IEnumerable<string> Yollar(string dosyaAdi = "lisans-iptal.key")
    {
        // An explicit folder overrides both license-file locations, so reads, writes and deletes
        // touch exactly one file.
        if (!string.IsNullOrWhiteSpace(KayitKlasoru))
        {
            // Klasör verilmişse yalnızca oraya bakılır.
            yield return Path.Combine(KayitKlasoru, dosyaAdi);
            yield break;
        }

        // Lisans dosyasının yazıldığı klasöre yazılır — ikisi ayrılırsa sunucu ile
        // doğrulayan süreçler farklı kayıtlar görür.
        var yazma = LisansAnahtarDosyasi.YazmaYolu();
        // A license path with no directory part falls back to the current working directory.
        yield return Path.Combine(Path.GetDirectoryName(yazma) ?? ".", dosyaAdi);

        // Kalıcı yol da varsa onun klasörü de denenir.
        var kalici = LisansAnahtarDosyasi.KaliciYol();
        if (!string.IsNullOrWhiteSpace(kalici))
        {
            yield return Path.Combine(Path.GetDirectoryName(kalici) ?? ".", dosyaAdi);
        }
    }

    /// <summary>
    /// Writes the same digest to every location and overwrites any existing record, so only one
    /// revoked key is held at a time. A failure at one location does not stop the others.
    /// </summary>
    public static void Yaz(string anahtarOzeti, string dosyaAdi = "lisans-iptal.key")
    {
        foreach (var yol in Yollar(dosyaAdi))
        {
            try
            {
                var klasor = Path.GetDirectoryName(yol);
                if (!string.IsNullOrWhiteSpace(klasor))
                {
                    Directory.CreateDirectory(klasor);
                }

                File.WriteAllText(yol, anahtarOzeti);
            }
            catch
            {
                // Birine yazılamadıysa diğer konumlar denenir.
            }
        }
    }

    /// <summary>
    /// Returns the first non-empty record in path order; a file holding only whitespace is skipped
    /// as if absent. Null means no revocation was found anywhere.
    /// </summary>
    public static string? Oku(string dosyaAdi = "lisans-iptal.key")
    {
        foreach (var yol in Yollar(dosyaAdi))
        {
            try
            {
                if (!File.Exists(yol)) continue;
                var okunan = File.ReadAllText(yol).Trim();
                if (!string.IsNullOrWhiteSpace(okunan)) return okunan;
            }
            catch
            {
                // Erişilebilen diğer konuma da bak — kayıt okunamadı diye anahtar canlanmasın.
            }
        }

        return null;
    }

    /// <summary>
    /// Bilinen tüm konumlardaki iptal kaydını siler.
    /// </summary>
    public static void Temizle(string dosyaAdi = "lisans-iptal.key")
    {
        // Deletes at every location so a stale copy elsewhere cannot be picked up later by Oku.
        foreach (var yol in Yollar(dosyaAdi))
        {
            try
            {
                if (File.Exists(yol)) File.Delete(yol);
            }
            catch
            {
                // Silinemeyen kayıt atlanır.
            }
        }
    }
}
