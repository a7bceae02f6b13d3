using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Hesap kodundan ad bulan fonksiyon.
///
/// Önce firma planında tam kod aranır; yoksa ana kod (ilk noktadan önceki parça) planda aranır;
/// o da yoksa tek düzen hesap adları sözlüğüne düşülür.
/// </summary>
public static class HesapAdiCozucu
{
    /// <summary>Hesap kodu için ad döner; planda ve tek düzen adlarında yoksa null döner.</summary>
    public static string Coz(IReadOnlyDictionary<string, string> plan, string hesapKodu)
    {
        // The exact code wins first, so a firm can name a sub-account differently from its parent.
        if (plan.TryGetValue(hesapKodu, out string? tamAd))
        {
            return tamAd;
        }

        string anaKod = AnaKod(hesapKodu);
        if (plan.TryGetValue(anaKod, out string? anaAd))
        {
            return anaAd;
        }

        // Fallback uses the main code only, so a sub-account not in the plan gets its parent's
        // standard name; returns null if that is absent too.
        return TekduzenHesaplari.Adlar.GetValueOrDefault(anaKod);
    }

    /// <summary>Alt hesap kodunda ilk noktadan öncesini al, nokta yoksa olduğu gibi döndür.</summary>
    private static string AnaKod(string hesapKodu)
    {
        int ayrac = hesapKodu.IndexOf('.');
        // Splits at the first dot only, so "100.01.002" gives "100".
        return ayrac < 0 ? hesapKodu : hesapKodu.Substring(0, ayrac);
    }
}
