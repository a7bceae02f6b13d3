/*
 * Decodes all-digit scale barcodes with a configurable scheme. The prefix selects a weight or
 * price barcode, the next PluHaneSayisi digits are the PLU, and the following VeriHaneSayisi
 * digits are divided by the matching divisor and rounded to three decimals. Coz returns null when
 * the scheme is invalid, the text is not all digits, no prefix matches, the text is too short or
 * the data does not parse. MiktarHesapla then turns a decoded result into a sale quantity.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public record TartiBarkodSemasi(
    string AgirlikOneki,
    string FiyatOneki,
    int PluHaneSayisi,
    int VeriHaneSayisi,
    int AgirlikBoleni,
    int FiyatBoleni);

public record TartiBarkodCozumu(
    TartiBarkodTuru Tur,
    string Plu,
    decimal Agirlik,
    decimal Tutar);

public static class TartiBarkodCozumleyici
{
    public static TartiBarkodCozumu? Coz(string? barkod, TartiBarkodSemasi sema)
    {
        var metin = (barkod ?? string.Empty).Trim();
        if (!SemaGecerliMi(sema) || !SayisalMi(metin))
        {
            return null;
        }

        var tur = TuruBul(metin, sema);
        if (tur is null)
        {
            return null;
        }

        var onek = tur == TartiBarkodTuru.Agirlik ? sema.AgirlikOneki : sema.FiyatOneki;
        var toplam = onek.Length + sema.PluHaneSayisi + sema.VeriHaneSayisi;
        // Only a minimum length is required. Digits after the data field, such as a trailing check
        // digit, are never read.
        if (metin.Length < toplam)
        {
            return null;
        }

        var plu = metin.Substring(onek.Length, sema.PluHaneSayisi);
        // Example: weight prefix "27", 5 PLU digits, 5 data digits and a weight divisor of 1000
        // turn "2712345012508" into PLU "12345" and data 1250, which gives 1.25. A data field too
        // large for int fails the parse and returns null.
        if (!int.TryParse(metin.Substring(onek.Length + sema.PluHaneSayisi, sema.VeriHaneSayisi), out var ham))
        {
            return null;
        }

        // Only the field that matches the type is filled. The other one is 0.
        return tur == TartiBarkodTuru.Agirlik
            ? new TartiBarkodCozumu(tur.Value, plu, Bol(ham, sema.AgirlikBoleni), 0)
            : new TartiBarkodCozumu(tur.Value, plu, 0, Bol(ham, sema.FiyatBoleni));
    }

    /// <summary>
    /// Weight barcodes give the quantity directly. A price barcode with an amount of 12.50 and a
    /// unit price of 25 gives 0.500. A zero or negative unit price gives 0 instead of dividing.
    /// </summary>
    public static decimal MiktarHesapla(TartiBarkodCozumu cozum, decimal birimFiyat)
    {
        if (cozum.Tur == TartiBarkodTuru.Agirlik)
        {
            return cozum.Agirlik;
        }

        // Fiyat barkodunda miktar, tutarın birim fiyata bölünmesiyle bulunur.
        return birimFiyat <= 0 ? 0 : Math.Round(cozum.Tutar / birimFiyat, 3, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Önce ağırlık öneki denenir; uymazsa fiyat öneki.
    /// </summary>
    private static TartiBarkodTuru? TuruBul(string barkod, TartiBarkodSemasi sema)
    {
        if (OnekUyuyorMu(barkod, sema.AgirlikOneki))
        {
            return TartiBarkodTuru.Agirlik;
        }

        return OnekUyuyorMu(barkod, sema.FiyatOneki) ? TartiBarkodTuru.Fiyat : null;
    }

    /// <summary>
    /// An empty prefix never matches, so a scheme with a blank price prefix decodes only weight
    /// barcodes.
    /// </summary>
    private static bool OnekUyuyorMu(string barkod, string onek)
        => !string.IsNullOrWhiteSpace(onek) && barkod.StartsWith(onek, StringComparison.Ordinal);

    /// <summary>
    /// Positive divisors keep Bol from dividing by zero, and positive digit counts keep the
    /// Substring calls meaningful.
    /// </summary>
    private static bool SemaGecerliMi(TartiBarkodSemasi sema)
        => sema.PluHaneSayisi > 0 && sema.VeriHaneSayisi > 0 && sema.AgirlikBoleni > 0 && sema.FiyatBoleni > 0;

    private static bool SayisalMi(string metin) => metin.Length > 0 && metin.All(char.IsDigit);

    private static decimal Bol(int veri, int bolen) => Math.Round((decimal)veri / bolen, 3, MidpointRounding.AwayFromZero);
}
