/*
 * Compares a counted quantity with the expected one, giving the difference, its cost effect
 * rounded to two decimals, and whether a count exists.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

public sealed record SayimFarki(decimal? Fark, decimal TutarEtkisi, bool SayildiMi);

public static class SayimFarkHesaplayici
{
    public static SayimFarki Hesapla(decimal beklenen, decimal? sayilan, decimal birimMaliyet)
    {
        // An uncounted item gets a null difference and zero cost, not minus the expected amount.
        if (sayilan is null)
            return new SayimFarki(null, 0m, false);

        var fark = sayilan.Value - beklenen;
        return new SayimFarki(fark, decimal.Round(fark * birimMaliyet, 2), true);
    }

    public static decimal YeniToplam(decimal mevcut, decimal girilen, bool degistirMi)
        => degistirMi ? girilen : mevcut + girilen;
}
