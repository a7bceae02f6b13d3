namespace Mellanex.Restoran.Application.Constants;

public static class QrMenuSabitleri
{
    /// <summary>
    /// Holds the fixed values for talking to the QR menu server: a configuration key and default
    /// address, request paths, the bearer prefix, image sizes and quality, defaults for color and
    /// currency, and timing values.
    /// </summary>
    public const string SiparisIslemKimligiOneki = "QR-";
    /// <summary>
    /// These have the same numbers as in MobilKopruMesajlari but are separate constants, so each
    /// can change on its own.
    /// </summary>
    public const int KayitDenemeSayisi = 3;
    public const int KayitDenemeBeklemesiMs = 1500;
    public const string SunucuAdresiAnahtari = "QrMenu:SunucuAdresi";
    public const string VarsayilanSunucu = "https://qr.example";
    /// <summary>
    /// Every path begins with '/' for appending to an address with no trailing slash.
    /// GarsonJetonuYolu extends SiparislerYolu, and DinlemeYolu is the only one under "/ws".
    /// </summary>
    public const string KayitYolu = "/api/kayit";
    public const string KayitYenilemeYolu = "/api/kayit/yenile";
    public const string MenuYolu = "/api/menu";
    public const string GorselYolu = "/api/gorseller";
    public const string OlaylarYolu = "/api/olaylar";
    public const string SiparislerYolu = "/api/siparisler";
    public const string GarsonJetonuYolu = "/api/siparisler/garson-jetonu";
    public const string GarsonAtandiYolu = "/api/garson-atandi";
    public const string DinlemeYolu = "/ws/kurum";
    public const string OnizlemeYolu = "/onizleme";
    /// <summary>
    /// The trailing space lets a token be appended directly, giving the "Bearer &lt;token&gt;" form
    /// of the HTTP Authorization header.
    /// </summary>
    public const string TasiyiciOneki = "Bearer ";
    public const string IstemciAdi = "QrMenuSunucusu";
    /// <summary>
    /// Two sizes, 400 and 1200, with WebpKalitesi 82 on a 0 to 100 scale.
    /// </summary>
    public const int KartGorselKenari = 400;
    public const int BuyukGorselKenari = 1200;
    public const int WebpKalitesi = 82;
    public const string VarsayilanVurguRengi = "#f97316";
    /// <summary>
    /// ISO 4217 alphabetic currency code.
    /// </summary>
    public const string ParaBirimi = "TRY";
    public const int NabizBeklemeSaniyesi = 45;
    /// <summary>
    /// Lower and upper bounds for the reconnect delay: 2 is below 60, so the range is never empty.
    /// </summary>
    public const int EnAzYenidenBaglanmaSaniyesi = 2;
    public const int EnCokYenidenBaglanmaSaniyesi = 60;
    /// <summary>
    /// Ends with a comma, so base64 WebP data appended directly forms a complete data URI.
    /// </summary>
    public const string DataUriOneki = "data:image/webp;base64,";
    public const int KampanyaKontrolDakikasi = 15;
    public const int KampanyaDegisimBeklemesiSaniyesi = 3;
}
