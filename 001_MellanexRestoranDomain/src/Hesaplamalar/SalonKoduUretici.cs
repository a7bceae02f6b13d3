using System.Text;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Builds a short uppercase hall code from a name; empty or symbol-only names fall back to the
/// default code.
/// </summary>
public static class SalonKoduUretici
{
    /// <summary>
    /// Kolonun taşıyabileceği en uzun kod.
    /// </summary>
    public const int EnFazlaKodUzunlugu = 6;
    private const int HedefUzunluk = 3;
    private const string Sesliler = "AEIOU";
    private const string VarsayilanKod = "SLN";

    /// <summary>
    /// Kodu üretir, en çok 6 karakterlik. Türkçe karakterlerin ascii eşleri:
    /// Ç→C, Ğ→G, İ→I, Ö→O, Ş→S, Ü→U, ı→I.
    /// </summary>
    public static string Uret(string? salonAdi)
    {
        var kelimeler = Sadelestir(salonAdi);
        if (kelimeler.Length == 0)
        {
            return VarsayilanKod;
        }

        // Several words use initials, one word uses its consonants, e.g. "Ana Bahce Salonu" gives
        // "ABS", "Teras" gives "TRS".
        var kod = kelimeler.Length > 1
            ? BasHarflerdenUret(kelimeler)
            : SessizlerdenUret(kelimeler[0]);

        // Helpers stop at three characters, so this cut only guards the column limit.
        return kod.Length > EnFazlaKodUzunlugu ? kod[..EnFazlaKodUzunlugu] : kod;
    }

    /// <summary>
    /// Kodu harf ve rakamlara indirger, büyük harfe çevirir ve taşmayı engeller;
    /// Türkçe harfleri Uret ile aynı ascii eşleriyle çevirir.
    /// </summary>
    public static string Duzenle(string? kod)
    {
        // Null becomes empty and yields an empty code, not the default.
        var temiz = new string(AsciyeCevir(kod ?? string.Empty)
            .Where(char.IsLetterOrDigit)
            .ToArray())
            .ToUpperInvariant();
        return temiz.Length > EnFazlaKodUzunlugu ? temiz[..EnFazlaKodUzunlugu] : temiz;
    }

    /// <summary>
    /// Kelimelerin baş harflerinden ilk 3'ü alınır; baş harfler 3'ten azsa
    /// kod son kelimeden tamamlanır.
    /// </summary>
    private static string BasHarflerdenUret(string[] kelimeler)
    {
        // Every word is non-empty after Sadelestir, so s[0] is always valid.
        var basHarfler = new string(kelimeler.Select(s => s[0]).ToArray());
        if (basHarfler.Length < HedefUzunluk)
        {
            // Two words give two initials, e.g. "Bahce Kati" gives "BK" then "T" from the last
            // word, making "BKT".
            return Tamamla(basHarfler, kelimeler[^1]);
        }

        return basHarfler[..HedefUzunluk];
    }

    /// <summary>
    /// Tek kelimede ilk harfin ardından gelen sessizler 3 karaktere kadar yazılır;
    /// kısa kalan kod tamamlanır.
    /// </summary>
    private static string SessizlerdenUret(string kelime)
    {
        var kod = new StringBuilder();
        // The first letter is kept even when it is a vowel.
        kod.Append(kelime[0]);
        foreach (var harf in kelime.Skip(1))
        {
            if (kod.Length == HedefUzunluk)
            {
                break;
            }

            if (!Sesliler.Contains(harf))
            {
                kod.Append(harf);
            }
        }

        return Tamamla(kod.ToString(), kelime);
    }

    /// <summary>
    /// Kısa kalan kod önce kaynağın sessizlerinden, gerekirse tüm harflerinden
    /// tamamlanır; kodda zaten bulunan harf yeniden eklenmez.
    /// </summary>
    private static string Tamamla(string aday, string kaynak)
    {
        var kod = new StringBuilder(aday);
        // Consonants come first, then any letter, skipping letters already present; a source with
        // too few distinct letters leaves the code shorter than three.
        HarfleriEkle(kod, kaynak.Where(w => !Sesliler.Contains(w)));
        HarfleriEkle(kod, kaynak);
        return kod.ToString();
    }

    private static void HarfleriEkle(StringBuilder sonuc, IEnumerable<char> harfler)
    {
        foreach (var harf in harfler)
        {
            if (sonuc.Length >= HedefUzunluk)
            {
                return;
            }

            if (!sonuc.ToString().Contains(harf))
            {
                sonuc.Append(harf);
            }
        }
    }

    /// <summary>
    /// Ayırıcı işaretlerle kelimelere ayırır, her kelimeden yalnızca harf ve rakam alır.
    /// </summary>
    private static string[] Sadelestir(string? salonAdi)
    {
        if (string.IsNullOrWhiteSpace(salonAdi))
        {
            return [];
        }

        // ASCII folding runs before uppercasing so 'ı' and 'i' both become 'I' without culture
        // rules.
        return AsciyeCevir(salonAdi)
            .ToUpperInvariant()
            .Split([' ', '-', '_', '.', '/'], StringSplitOptions.RemoveEmptyEntries)
            .Select(s => new string(s.Where(char.IsLetterOrDigit).ToArray()))
            .Where(w => w.Length > 0)
            .ToArray();
    }

    internal static string AsciyeCevir(string metin)
    {
        var eslesmeler = new Dictionary<char, char>
        {
            ['Ç'] = 'C',
            ['Ğ'] = 'G',
            ['İ'] = 'I',
            ['Ö'] = 'O',
            ['Ş'] = 'S',
            ['Ü'] = 'U',
            ['ç'] = 'c',
            ['ğ'] = 'g',
            ['ı'] = 'i',
            ['ö'] = 'o',
            ['ş'] = 's',
            ['ü'] = 'u'
        };

        var cevrilmis = new string(metin.Select(s => eslesmeler.TryGetValue(s, out var c) ? c : s).ToArray());

        // FormD splits accented letters so their marks can be dropped; the table covers Turkish
        // letters that need explicit mapping first.
        return new string(cevrilmis
            .Normalize(NormalizationForm.FormD)
            .Where(w => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(w) != System.Globalization.UnicodeCategory.NonSpacingMark)
            .ToArray());
    }
}
