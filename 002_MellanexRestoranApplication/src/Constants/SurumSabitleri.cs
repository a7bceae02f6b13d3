/*
 * Gathers the fixed values of the version check: the current server version, the current and
 * legacy lookup addresses, the client installer path, folder and file naming, the HTTP timeout,
 * cache durations and cache key, minimum versions per mobile app key, and announcement delays.
 */
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Sürüm bildirim akışının değişmez değerleri.
/// </summary>
public static class SurumSabitleri
{
    /// <summary>Sunucunun gerçek sürümüyle birebir aynı olmalı.</summary>
    public const string MevcutSurum = "1.20.3";

    public const string SonSurumAdresi = "https://update.example/api/guncelleme/sunucu/son";

    /// <summary>Eski kurulumların kullandığı sürüm adresi.</summary>
    public const string EskiSonSurumAdresi = "https://legacy-update.example/api/surum/son";

    public const string IstemciGereksinimiYolu = "/api/Surum/istemci-gereksinimi";
    public const string IstemciKurulumYolu = "/api/Surum/istemci-kurulumu";
    public const string IstemciKurulumKlasoru = "istemci";
    public const string IstemciKurulumDeseni = "MELLANEX-Istemci-Kurulum-*.exe";
    /// <summary>
    /// Equals the installer pattern up to its * wildcard, so any name matched by that pattern, such
    /// as MELLANEX-Istemci-Kurulum-1.2.0.exe, starts with this prefix.
    /// </summary>
    public const string IstemciKurulumOneki = "MELLANEX-Istemci-Kurulum-";
    public const string IkiliIcerikTipi = "application/octet-stream";
    public const string IstemciKurulumuYok = "Bu sunucuda istemci kurulum dosyası bulunmuyor.";
    public const string YetkiBasligi = "Authorization";
    public const int ZamanAsimiSaniye = 4;
    /// <summary>
    /// A successful lookup is cached for 60 minutes and a failed one for 10, so a failed result
    /// expires six times sooner.
    /// </summary>
    public const int BasariliOnbellekDakika = 60;
    public const int BasarisizOnbellekDakika = 10;
    public const string OnbellekAnahtari = "surum.son";
    public const string SunucuyaUlasilamadi = "Surum sunucusuna ulasilamadi.";

    /// <summary>
    /// Versions are plain strings under the default case-sensitive comparer, so "Boss" finds no
    /// entry; compared as text, "1.9.0" would sort after "1.11.0".
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> MobilEnAzSurumleri =
        new Dictionary<string, string>
        {
            ["boss"] = "1.11.0",
            ["mudur"] = "1.11.0",
            ["kurye"] = "1.11.0",
            ["garson"] = "1.11.0",
            ["stok"] = "1.0.0",
            ["panel"] = "1.0.0",
        };

    /// <summary>
    /// Three delays of 30, 90 and 300 seconds, which add up to 420 seconds.
    /// </summary>
    public static readonly int[] DuyuruGecikmeleriSaniye = new[] { 30, 90, 300 };
}
