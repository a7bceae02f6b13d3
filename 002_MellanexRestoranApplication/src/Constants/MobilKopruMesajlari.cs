/*
 * Holds the settings for the mobil köprü connection: configuration keys with default server
 * addresses, fixed base addresses, request paths, the authorization header name, timeout and retry
 * numbers, and error texts.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class MobilKopruMesajlari
{
    /// <summary>
    /// Each configuration key is paired with a default constant right below it. The defaults are
    /// full https addresses with no trailing slash.
    /// </summary>
    public const string SunucuAdresiAnahtari = "MobilKopru:SunucuAdresi";
    public const string VarsayilanSunucu = "https://boss.example";
    public const string MudurSunucuAdresiAnahtari = "MobilKopru:MudurSunucuAdresi";
    public const string VarsayilanMudurSunucu = "https://manager.example";
    /// <summary>
    /// Although MudurTabani and BossTabani start with the same hosts as the defaults above, they
    /// are separate literals, so editing one default does not change the matching base.
    /// </summary>
    public const string MudurTabani = "https://manager.example/k";
    public const string MerkezSlug = "merkez";
    public const string BossTabani = "https://boss.example/k";
    public const string KuryeTabani = "https://courier.example/k";
    /// <summary>
    /// The paths begin with '/', so they can be appended to a base address that has no trailing
    /// slash; KayitYenilemeYolu extends KayitYolu by "/yenile".
    /// </summary>
    public const string KayitYolu = "/api/kayit";
    public const string KayitYenilemeYolu = "/api/kayit/yenile";
    /// <summary>
    /// This is the standard HTTP header name for credentials.
    /// </summary>
    public const string YetkiBasligi = "Authorization";
    public const int ZamanAsimiSaniye = 30;
    /// <summary>
    /// The attempt count and the pause between attempts in milliseconds are separate values, so
    /// changing one leaves the other as it is.
    /// </summary>
    public const int KayitDenemeSayisi = 3;
    public const int KayitDenemeBeklemesiMs = 1500;
    public const string SunucuAdresiZorunlu = "Köprü sunucu adresi zorunludur.";
    public const string LisansAnahtariYok = "Lisans anahtarı bulunamadı.";
    public const string KopruyeUlasilamadi = "Mobil köprü sunucusuna ulaşılamadı.";
    public const string KayitBasarisiz = "Mobil köprü kaydı başarısız.";
}
