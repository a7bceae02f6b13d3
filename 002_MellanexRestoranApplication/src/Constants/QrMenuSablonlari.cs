/*
 * Lists the QR menu template codes for each product module and resolves a requested code to one
 * the module supports. HizliSatis gets Market and Katalog. Any other module value gets Restoran,
 * which is Klasik, Galeri and Minimal followed by the sector templates. The first entry of a list
 * is its default.
 */
using System.Collections.Generic;
using System.Linq;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// QR menü görünüm şablonları.
/// </summary>
public static class QrMenuSablonlari
{
    public const string Klasik = "klasik";

    public const string Galeri = "galeri";
    public const string Minimal = "minimal";

    public static readonly IReadOnlyList<string> SektorSablonlari =
        new[]
        {
            "sokak",
            "kahvalti",
            "doner",
            "lokanta",
            "uzakdogu",
            "pizza",
            "bento",
            "pastane",
            "dondurma",
            "sef",
            "meyhane",
            "bar",
            "kahve",
            "cay",
            "pub",
            "otel",
            "plaj",
            "kantin",
        };

    public const string Market = "market";

    public const string Katalog = "katalog";

    /// <summary>Ortak temalar + sektöre özel olanlar.</summary>
    public static readonly IReadOnlyList<string> Restoran = new List<string> { Klasik, Galeri, Minimal }.Concat(SektorSablonlari).ToList();

    public static readonly IReadOnlyList<string> HizliSatis = new[] { Market, Katalog };

    /// <summary>
    /// Any value other than HizliSatis, including enum members added later, falls through to
    /// Restoran.
    /// </summary>
    public static IReadOnlyList<string> ModulSablonlari(UrunModulu modul) =>
        modul == UrunModulu.HizliSatis ? HizliSatis : Restoran;

    /// <summary>
    /// Gives "klasik" for restaurant modules and "market" for HizliSatis. Coz falls back to this
    /// default, so Coz(HizliSatis, "klasik") returns "market".
    /// </summary>
    public static string Varsayilan(UrunModulu modul) => ModulSablonlari(modul)[0];

    /// <summary>
    /// Null is rejected before the lookup. Contains then uses ordinal string equality, so "Klasik"
    /// is invalid while "klasik" is valid.
    /// </summary>
    public static bool GecerliMi(UrunModulu modul, string? sablon) =>
        sablon is not null && ModulSablonlari(modul).Contains(sablon);

    /// <summary>Bilinmeyen/boş kod varsayılan şablona çözülür.</summary>
    public static string Coz(UrunModulu modul, string? sablon) =>
        GecerliMi(modul, sablon) ? sablon! : Varsayilan(modul);
}
