using System.Globalization;
using System.Text;

namespace Mellanex.Restoran.Application.Security;

/// <summary>
/// Ad ve soyaddan kullanıcı adı üretir ve serbest metni kullanıcı adı kurallarına göre düzeltir.
/// </summary>
public static class KullaniciAdiUretici
{
    // Türkçe harflerin Latin karşılıkları; kalan aksanlar FormD ayrıştırmasıyla atılır.
    private static readonly IReadOnlyDictionary<char, char> TurkceKarakterler = new Dictionary<char, char>
    {
        ['ç'] = 'c', ['Ç'] = 'c',
        ['ğ'] = 'g', ['Ğ'] = 'g',
        ['ı'] = 'i', ['İ'] = 'i',
        ['ö'] = 'o', ['Ö'] = 'o',
        ['ş'] = 's', ['Ş'] = 's',
        ['ü'] = 'u', ['Ü'] = 'u',
    };

    /// <summary>
    /// Ad ve soyadı sadeleştirip nokta ile birleştirir ("ad.soyad"); biri boş kalırsa yalnızca diğeri döner.
    /// </summary>
    public static string Uret(string ad, string soyad)
    {
        string parca1 = Sadelestir(ad);
        string parca2 = Sadelestir(soyad);
        // If one part is empty after cleanup, the other is returned alone; if both are empty, the
        // result is an empty string.
        if (parca1.Length == 0) return parca2;
        if (parca2.Length == 0) return parca1;
        // For example, "Çağrı" and "Öztürk" give "cagri.ozturk".
        return parca1 + "." + parca2;
    }

    /// <summary>
    /// Serbest metni kullanıcı adı kurallarına sokar: küçük Latin harf, rakam, alt çizgi, tire ve nokta kalır.
    /// Türkçe harfler katlanır, diğer karakterler atılır, baştaki ve sondaki ayraçlar kırpılır.
    /// </summary>
    public static string Duzelt(string kullaniciAdi)
    {
        if (string.IsNullOrWhiteSpace(kullaniciAdi)) return string.Empty;
        var sonuc = new StringBuilder(kullaniciAdi.Length);
        // Turkish letters are mapped before FormD so that ı and İ become plain i; other accented
        // letters such as é lose their mark in the loop and become e.
        string katlanmis = TurkceyiKatla(kullaniciAdi).Normalize(NormalizationForm.FormD);
        for (int i = 0; i < katlanmis.Length; i++)
        {
            char c = katlanmis[i];
            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
            char kucuk = char.ToLowerInvariant(c);
            if ((kucuk >= 'a' && kucuk <= 'z') || (kucuk >= '0' && kucuk <= '9') || kucuk == '_' || kucuk == '-' || kucuk == '.')
            {
                sonuc.Append(kucuk);
            }
        }
        // Only separators at the ends are trimmed; inner runs such as ".." stay. For example,
        // "-Ali.Veli_" becomes "ali.veli".
        return sonuc.ToString().Trim('.', '_', '-');
    }

    /// <summary>
    /// Üretilen adın parçası: Türkçeyi katla, aksanları (NonSpacingMark) at, harf/rakam
    /// dışındaki her şeyi atla.
    /// </summary>
    private static string Sadelestir(string metin)
    {
        if (string.IsNullOrWhiteSpace(metin)) return string.Empty;
        var sonuc = new StringBuilder(metin.Length);
        string katlanmis = TurkceyiKatla(metin).Normalize(NormalizationForm.FormD);
        for (int i = 0; i < katlanmis.Length; i++)
        {
            char c = katlanmis[i];
            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
            char kucuk = char.ToLowerInvariant(c);
            // Unlike Duzelt, separators are dropped too, so "Ali-Can" becomes "alican" and the dot
            // added in Uret is the only separator.
            if ((kucuk >= 'a' && kucuk <= 'z') || (kucuk >= '0' && kucuk <= '9')) sonuc.Append(kucuk);
        }
        return sonuc.ToString();
    }

    private static string TurkceyiKatla(string metin)
    {
        var sonuc = new StringBuilder(metin.Length);
        foreach (char c in metin) sonuc.Append(TurkceKarakterler.TryGetValue(c, out char katlanmis) ? katlanmis : c);
        return sonuc.ToString();
    }
}
