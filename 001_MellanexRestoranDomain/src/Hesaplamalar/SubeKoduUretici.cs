/*
 * Builds branch codes from a pattern with {AD}, {YIL} and {SIRA} placeholders. The name part comes
 * from SalonKoduUretici, and every result passes through Temizle, which folds the code to ASCII,
 * keeps letters and digits, uppercases it and cuts it to SubeSabitleri.EnFazlaKodUzunlugu.
 */
using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public static class SubeKoduUretici
{
    public const string VarsayilanBicim = "{AD}{SIRA}";
    public const int SiraBasamagi = 3;

    public static string Uret(string? bicim, string? subeAdi, int sira, DateTime tarih)
    {
        var kalip = string.IsNullOrWhiteSpace(bicim) ? VarsayilanBicim : bicim.Trim();
        if (!kalip.Contains("{SIRA}", StringComparison.Ordinal))
        {
            // Biçimde sıra yoksa benzersizlik için sona eklenir.
            kalip += "{SIRA}";
        }

        // With the default pattern, the name "Merkez Şube" and sira 7, the initials MS are
        // completed from SUBE's consonants to MSB, and the sira is zero-padded to 007, giving
        // MSB007 before Temizle runs.
        var kod = kalip
            .Replace("{AD}", SalonKoduUretici.Uret(subeAdi), StringComparison.Ordinal)
            .Replace("{YIL}", tarih.Year.ToString(), StringComparison.Ordinal)
            .Replace("{SIRA}", sira.ToString($"D{SiraBasamagi}"), StringComparison.Ordinal);

        return Temizle(kod);
    }

    public static string RakamliHaleGetir(string? kod, int sira)
    {
        var temiz = Temizle(kod);
        var ek = sira.ToString($"D{SiraBasamagi}");
        // A code with no digit is cut so that the code plus the three-digit suffix fits the length
        // limit, and the suffix is then appended. Clamp keeps the slice in range when the suffix
        // alone reaches the limit.
        return RakamIceriyorMu(temiz) ? temiz : Temizle(temiz[..Math.Clamp(SubeSabitleri.EnFazlaKodUzunlugu - ek.Length, 0, temiz.Length)] + ek);
    }

    public static bool RakamIceriyorMu(string? kod) => !string.IsNullOrEmpty(kod) && kod.Any(char.IsDigit);

    private static string Temizle(string kod)
    {
        var temiz = new string(SalonKoduUretici.AsciyeCevir(kod).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        return temiz.Length <= SubeSabitleri.EnFazlaKodUzunlugu ? temiz : temiz[..SubeSabitleri.EnFazlaKodUzunlugu];
    }
}
