/*
 * Finds the highest-versioned client installer in the folder next to the application and returns
 * its details with a SHA-256 hash. The last hash is reused while the file's path, size and write
 * time stay unchanged.
 */
using System.Security.Cryptography;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Infrastructure.Guncelleme;

/// <summary>
/// Pairs the response data with the file's full path.
/// </summary>
public record IstemciKurulumDosyasi(IstemciKurulumuRes Bilgi, string Yol);

/// <summary>
/// istemci/ klasöründeki en yüksek sürümlü MELLANEX-Istemci-Kurulum-*.exe dosyası; özet dosya değişene dek saklanır.
/// </summary>
public class IstemciKurulumKaynagi
{
    private (string Anahtar, string Ozet)? sonOzet;

    public IstemciKurulumDosyasi? Bul()
    {
        var klasor = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, SurumSabitleri.IstemciKurulumKlasoru));
        if (!klasor.Exists) return null;
        var dosya = klasor.GetFiles(SurumSabitleri.IstemciKurulumDeseni)
            .OrderByDescending(d => Version.TryParse(Surum(d), out var v) ? v : new Version())
            .FirstOrDefault();
        if (dosya is null) return null;
        var anahtar = $"{dosya.FullName}|{dosya.Length}|{dosya.LastWriteTimeUtc.Ticks}";
        if (sonOzet?.Anahtar != anahtar)
        {
            using var akis = dosya.OpenRead();
            sonOzet = (anahtar, Convert.ToHexString(SHA256.HashData(akis)));
        }
        return new IstemciKurulumDosyasi(new IstemciKurulumuRes
        {
            Surum = Surum(dosya), DosyaAdi = dosya.Name, DosyaBoyutu = dosya.Length,
            DosyaHash = sonOzet.Value.Ozet, IndirmeYolu = SurumSabitleri.IstemciKurulumYolu,
        }, dosya.FullName);
    }

    /// <summary>
    /// The version is the file name without extension, minus its first IstemciKurulumOneki.Length
    /// characters.
    /// </summary>
    private static string Surum(FileInfo dosya) =>
        Path.GetFileNameWithoutExtension(dosya.Name)[SurumSabitleri.IstemciKurulumOneki.Length..];
}
