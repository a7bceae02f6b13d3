/*
 * Turns the text of a GS1-128 label into GTIN, lot number and expiry date. Coz picks the
 * parenthesized reader when the text holds any '(' and the flat reader otherwise. Both readers
 * give a map from AI code to value, and only AIs 01, 10 and 17 are taken from it, the last one
 * through Tarih. BarkodAdaylari stands apart and spreads a GTIN into several spellings for barcode
 * matching.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

public sealed record Gs1Etiketi(string? Gtin, string? PartiNo, DateTime? SonKullanmaTarihi);

/// <summary>
/// SKT/parti izlenebilirliği için GS1-128 etiket çözümleyici — hem parantezli
/// (<c>(01)&lt;gtin14&gt;(17)&lt;YYMMDD&gt;(10)&lt;parti&gt;</c>) hem de &lt;FNC1&gt; ayraçlı düz biçim
/// desteklenir. GTIN, barkod karşılaştırması için birkaç aday biçime dağıtılabilir.
/// </summary>
public static partial class Gs1Cozumleyici
{
    /// <summary>
    /// Character 29 closes a variable-length field in the flat form.
    /// </summary>
    private const char Ayirici = (char)29;
    private const string Gtin = "01";
    private const string Skt = "17";
    private const string Parti = "10";

    /// <summary>
    /// Flat-form AIs listed here are read by their fixed length; any other two-digit AI runs to the
    /// next separator or to the end of the text.
    /// </summary>
    private static readonly Dictionary<string, int> SabitUzunluklar = new()
    {
        ["01"] = 14,
        ["17"] = 6,
        ["11"] = 6,
        ["13"] = 6,
        ["15"] = 6,
    };

    public static Gs1Etiketi? Coz(string? ham)
    {
        if (string.IsNullOrWhiteSpace(ham)) return null;

        // Only the flat path is trimmed here; the pattern's values are trimmed one by one in
        // Parantezli.
        Dictionary<string, string>? alanlar = ham.Contains('(') ? Parantezli(ham) : Duz(ham.Trim());
        if (alanlar is null || alanlar.Count == 0) return null;

        return new Gs1Etiketi(
            alanlar.GetValueOrDefault(Gtin),
            alanlar.GetValueOrDefault(Parti),
            Tarih(alanlar.GetValueOrDefault(Skt)));
    }

    /// <summary>Etiketten çıkan GTIN'i <c>StokKart.Barkod</c>'a karşılaştırırken kullanmak üzere adaylara dağıt.</summary>
    public static string[] BarkodAdaylari(string? gtin)
    {
        if (string.IsNullOrWhiteSpace(gtin)) return [];
        string normalize = gtin.TrimStart('0');
        // For "00012345678905" this yields that string, "0012345678905" and "12345678905";
        // candidates under eight characters are dropped and repeats are merged.
        return new[] { gtin, gtin.Length == 14 ? gtin[1..] : gtin, normalize }
            .Where(w => w.Length >= 8).Distinct().ToArray();
    }

    private static Dictionary<string, string>? Parantezli(string ham)
    {
        MatchCollection eslesmeler = ParantezDeseni().Matches(ham);
        // A repeated AI makes ToDictionary throw.
        return eslesmeler.Count == 0 ? null : eslesmeler.ToDictionary(
            m => m.Groups[1].Value,
            m => m.Groups[2].Value.Trim());
    }

    /// <summary>
    /// Düz biçimi ikili AI'lara göre açgözlü ayrıştırır: sabit uzunluklu alanlar uzunluklarıyla,
    /// diğerleri bir sonraki ayraca ya da metnin sonuna kadar okunur.
    /// </summary>
    private static Dictionary<string, string>? Duz(string ham)
    {
        // Sixteen characters is the AI 01 prefix plus its 14 digits.
        if (!ham.StartsWith(Gtin) || ham.Length < 16) return null;

        Dictionary<string, string> alanlar = [];
        int cursor = 0;
        while (cursor + 2 <= ham.Length)
        {
            string ai = ham.Substring(cursor, 2);
            cursor += 2;
            if (!SabitUzunluklar.TryGetValue(ai, out int uzunluk)) uzunluk = DegiskenUzunluk(ham, cursor);
            // A field that would run past the end stops parsing, and the fields read so far are
            // kept.
            if (cursor + uzunluk > ham.Length) return alanlar;

            alanlar[ai] = ham.Substring(cursor, uzunluk);
            cursor += uzunluk + (cursor + uzunluk < ham.Length && ham[cursor + uzunluk] == Ayirici ? 1 : 0);
        }
        return alanlar;
    }

    private static int DegiskenUzunluk(string ham, int bas)
    {
        int ayiraci = ham.IndexOf(Ayirici, bas);
        return (ayiraci < 0 ? ham.Length : ayiraci) - bas;
    }

    /// <summary>
    /// YYMMDD→tarih çevrimi: gün '00' ise ayın son günü alınır.
    /// </summary>
    private static DateTime? Tarih(string? yymmdd)
    {
        if (yymmdd is not { Length: 6 }) return null;

        // A 00 day is parsed as day 01, then moved to that month's last day by adding a month and
        // stepping back one day.
        bool gunSifirli = yymmdd.EndsWith("00");
        if (!DateTime.TryParseExact(gunSifirli ? yymmdd[..4] + "01" : yymmdd, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime tarih))
            return null;

        return gunSifirli ? tarih.AddMonths(1).AddDays(-1) : tarih;
    }

    [GeneratedRegex(@"\((\d{2,4})\)([^(]+)")]
    private static partial Regex ParantezDeseni();
}
