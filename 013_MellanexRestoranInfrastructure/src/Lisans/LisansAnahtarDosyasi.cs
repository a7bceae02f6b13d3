using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// lisans.key dosyasının yerleri: çalışma klasörü ve üç üst klasörü (her birinde önce kendisi, sonra sunucu/),
/// ardından ProgramData\MELLANEX altındaki kalıcı kopya.
/// </summary>
public static class LisansAnahtarDosyasi
{
    public static IEnumerable<string> AramaYollari(string? baslangic = null)
    {
        var klasor = new DirectoryInfo(baslangic ?? AppContext.BaseDirectory);
        for (var i = 0; i <= LisansSabitleri.AnahtarDosyaAramaDerinligi && klasor is not null; i++, klasor = klasor.Parent)
        {
            yield return Path.Combine(klasor.FullName, LisansSabitleri.AnahtarDosyaAdi);
            yield return Path.Combine(klasor.FullName, LisansSabitleri.SunucuKlasorAdi, LisansSabitleri.AnahtarDosyaAdi);
        }
    }

    /// <summary>Bulunan anahtar dosyası; yoksa çalışma klasöründeki lisans.key.</summary>
    public static string YazmaYolu(string? baslangic = null) =>
        AramaYollari(baslangic).FirstOrDefault(File.Exists)
        ?? Path.Combine(baslangic ?? AppContext.BaseDirectory, LisansSabitleri.AnahtarDosyaAdi);

    public static string? KaliciYol()
    {
        var kok = Environment.GetEnvironmentVariable(LisansSabitleri.VeriKokuOrtamDegiskeni);
        return string.IsNullOrWhiteSpace(kok) ? null : Path.Combine(kok, LisansSabitleri.VeriKokuKlasorAdi, LisansSabitleri.AnahtarDosyaAdi);
    }

    /// <summary>Dosyanın kırpılmış içeriği; yoksa ya da okunamıyorsa null.</summary>
    public static string? Oku(string yol)
    {
        try { return File.Exists(yol) ? File.ReadAllText(yol).Trim() : null; }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return null; }
    }
}
