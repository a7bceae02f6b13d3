using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>Askıya alınan anahtarın özeti (lisans-aski.key: "özet|UTC zaman"), iptal kaydıyla aynı klasörlerde.</summary>
public static class LisansAskiKaydi
{
    public static string Ozetle(string anahtar) => LisansIptalKaydi.Ozetle(anahtar);

    public static string? Oku() => LisansIptalKaydi.Yollar(LisansSabitleri.AskiDosyaAdi)
        .Select(LisansAnahtarDosyasi.Oku)
        .FirstOrDefault(kayit => !string.IsNullOrWhiteSpace(kayit))?.Split(LisansSabitleri.AskiKayitAyiraci)[0];

    public static void Yaz(string ozet)
    {
        foreach (var yol in LisansIptalKaydi.Yollar(LisansSabitleri.AskiDosyaAdi))
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
                File.WriteAllText(yol, $"{ozet}{LisansSabitleri.AskiKayitAyiraci}{DateTime.UtcNow:O}");
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
    }

    public static void Temizle()
    {
        foreach (var yol in LisansIptalKaydi.Yollar(LisansSabitleri.AskiDosyaAdi))
        {
            try { File.Delete(yol); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
    }
}
