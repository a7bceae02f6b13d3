/*
 * Fixes the file, header and routing values that let locally served browser apps reach the API
 * from the same origin.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>Tek kapı: yerel tarayıcı uygulamalarının API'ye giden yolu eş kökenli kalır.</summary>
public static class TekKapiSabitleri
{
    public const string BolumAdi = "TekKapi";
    public const string TarayiciKlasoru = "browser";
    public const string GirisDosyasi = "index.html";
    public const string HtmlIcerikTipi = "text/html";
    public const string OnbelleksizBaslik = "no-store, must-revalidate";
    /// <summary>
    /// A max-age of 31536000 seconds is 365 days.
    /// </summary>
    public const string KaliciOnbellekBasligi = "public, max-age=31536000, immutable";

    public const int AramaDerinligi = 4;

    /// <summary>
    /// Each pair maps a request prefix to a target prefix; only /auth/api changes, becoming /api,
    /// while the others map to themselves.
    /// </summary>
    public static readonly (string Istek, string Hedef)[] YolEslemeleri =
    {
        ("/auth/api", "/api"),
        ("/api", "/api"),
        ("/odata", "/odata"),
        ("/ws", "/ws"),
        ("/health", "/health"),
    };

    /// <summary>
    /// Only hizlisatis has a folder name that differs from its interface name, hizli-satis, which
    /// is also the value of EskiHizliSatisYolu.
    /// </summary>
    public static readonly (string ArayuzAdi, string Klasor)[] Uygulamalar =
    {
        ("yonetim", "yonetim"),
        ("pos", "pos"),
        ("hizlisatis", "hizli-satis"),
        ("kds", "kds"),
        ("stok", "stok"),
        ("muhasebe", "muhasebe"),
    };

    public const string HtmlIcerikTipiUtf8 = "text/html; charset=utf-8";

    public const string MasaustuIstemciImi = "MellanexMasaustu";

    public const string EskiHizliSatisYolu = "hizli-satis";
}
