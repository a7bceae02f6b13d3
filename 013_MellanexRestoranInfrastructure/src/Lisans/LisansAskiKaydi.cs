using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>Askıya alınan anahtarın özeti (lisans-aski.key: "özet|UTC zaman"), iptal kaydıyla aynı klasörlerde ve aynı yolla.</summary>
public static class LisansAskiKaydi
{
    public static string Ozetle(string anahtar) => LisansIptalKaydi.Ozetle(anahtar);

    public static string? Oku() => LisansIptalKaydi.Oku(LisansSabitleri.AskiDosyaAdi)?.Split(LisansSabitleri.AskiKayitAyiraci)[0];

    public static void Yaz(string ozet) =>
        LisansIptalKaydi.Yaz($"{ozet}{LisansSabitleri.AskiKayitAyiraci}{DateTime.UtcNow:O}", LisansSabitleri.AskiDosyaAdi);

    public static void Temizle() => LisansIptalKaydi.Temizle(LisansSabitleri.AskiDosyaAdi);
}
