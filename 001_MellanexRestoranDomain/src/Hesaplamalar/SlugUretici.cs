/*
 * Makes a lowercase slug of ASCII letters, digits and single hyphens, at most 24 characters.
 * Turkish letters are folded through Katlama, other characters are lowercased, and any character
 * outside a-z and 0-9 acts as a separator.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

public static class SlugUretici
{
    private static readonly Dictionary<char, char> Katlama = new()
    {
        ['ç'] = 'c', ['ğ'] = 'g', ['ı'] = 'i', ['ö'] = 'o', ['ş'] = 's', ['ü'] = 'u',
        ['Ç'] = 'c', ['Ğ'] = 'g', ['İ'] = 'i', ['Ö'] = 'o', ['Ş'] = 's', ['Ü'] = 'u'
    };

    private const int EnFazlaUzunluk = 24;

    public static string Uret(string metin)
    {
        if (string.IsNullOrWhiteSpace(metin))
        {
            return string.Empty;
        }

        var tampon = new System.Text.StringBuilder(metin.Length);
        // Starting as true drops leading separators and collapses a run of separators into one
        // hyphen, so "Çay Bahçesi!" builds "cay-bahcesi-" before the trim.
        var bosluk = true;
        foreach (var ham in metin)
        {
            var harf = Katlama.TryGetValue(ham, out var katli) ? katli : char.ToLowerInvariant(ham);
            if (harf is >= 'a' and <= 'z' or >= '0' and <= '9')
            {
                tampon.Append(harf);
                bosluk = false;
            }
            else if (!bosluk && tampon.Length > 0)
            {
                tampon.Append('-');
                bosluk = true;
            }
        }

        var sonuc = tampon.ToString().Trim('-');
        // A cut at 24 can end on a hyphen, so the result is trimmed again.
        return sonuc.Length <= EnFazlaUzunluk ? sonuc : sonuc[..EnFazlaUzunluk].Trim('-');
    }
}
