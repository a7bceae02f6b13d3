/*
 * Validates a licence key locally and, only if it is valid, writes it to the key file chosen by
 * LisansAnahtarDosyasi. It then writes the permanent copy when its root is configured. The result
 * reports success, the reason and the target path.
 */
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Yalnız satıcı imzalı (yerelde doğrulanan) anahtarı lisans dosyasına ve varsa kalıcı kopyaya yazar;
/// geçersiz anahtarda hiçbir şey yazılmaz.
/// </summary>
public class LisansAnahtarYazici(ILogger<LisansAnahtarYazici> gunluk) : ILisansAnahtarYazici
{
    public LisansAnahtarYazmaSonucu Yaz(string anahtar)
    {
        // Pasted keys lose line breaks and outer spaces, so " AB\r\nCD " becomes "ABCD"; null is
        // treated as empty.
        var temiz = (anahtar ?? string.Empty).ReplaceLineEndings(string.Empty).Trim();
        // Chosen before validation, so even a rejected result names the path.
        var yol = LisansAnahtarDosyasi.YazmaYolu();
        var durum = LisansDogrulayici.Dogrula(temiz);
        if (!durum.GecerliMi) return new LisansAnahtarYazmaSonucu(false, durum.Neden, yol);
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
            File.WriteAllText(yol, temiz);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            gunluk.LogError(ex, LisansSabitleri.AnahtarYazilamadiLog, yol);
            // A failed main write ends here without touching the permanent copy.
            return new LisansAnahtarYazmaSonucu(false, LisansSabitleri.NedenAnahtarYazilamadi, yol);
        }
        var kalici = LisansAnahtarDosyasi.KaliciYol();
        if (kalici is not null)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(kalici)!);
                File.WriteAllText(kalici, temiz);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // A failed permanent copy only logs a warning; the result still reports success.
                gunluk.LogWarning(LisansSabitleri.KaliciKopyaYazilamadiLog, kalici);
            }
        }
        gunluk.LogInformation(LisansSabitleri.AnahtarYazildiLog, yol);
        return new LisansAnahtarYazmaSonucu(true, null, yol);
    }
}
