/*
 * Checks an IBAN by shape and by the mod-97 rule, with a fixed length required for TR numbers.
 */
using System.Numerics;
using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Domain.Odemeler;

/// <summary>IBAN biçim ve mod-97 denetimi (boşluklar yok sayılır).</summary>
public static class IbanDogrulayici
{
    public static bool GecerliMi(string iban)
    {
        var s = iban.Replace(" ", "").ToUpperInvariant();
        if (s.Length < 15 || s.Length > 34 || !s.All(char.IsAsciiLetterOrDigit) || !char.IsAsciiLetter(s[0]) || !char.IsAsciiLetter(s[1])) return false;
        if (s.StartsWith("TR") && s.Length != OdemeSabitleri.IbanUzunlugu) return false;
        // The first four characters move to the end and letters become two-digit numbers, so TR
        // becomes 2927; the result must leave 1 modulo 97.
        var sayi = string.Concat((s[4..] + s[..4]).Select(c => char.IsAsciiDigit(c) ? c.ToString() : (c - 'A' + 10).ToString()));
        return BigInteger.Parse(sayi) % 97 == 1;
    }
}
