/*
 * Computes the expected drawer amount for Z report cash reconciliation from an opening amount,
 * order payment rows and current-account collections. Hesapla sorts payment rows into
 * current-account receivable, drawer cash, amounts not entering the drawer, and non-cash, then
 * adds only drawer cash to the opening amount. KasaFarkiHesapla compares a counted amount with
 * that result.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Z raporunda kasa mutabakati için beklenen kasa tutarı hesaplayıcısı.
/// </summary>
public sealed record KasaBeklenenTutar(
    decimal AcilisTutari,
    decimal NakitTahsilat,
    decimal NakitDisiTahsilat,
    decimal CariAlacak,
    decimal KasayaGirmeyenTahsilat,
    decimal NakitCariTahsilati,
    decimal BeklenenKasaTutari);

public static class KasaBeklenenTutarHesaplayici
{
    public static KasaBeklenenTutar Hesapla(
        decimal acilisTutari,
        IEnumerable<KasaTahsilatSatiri>? adisyonOdemeleri,
        IEnumerable<KasaTahsilatSatiri>? cariTahsilatlari)
    {
        // Null inputs become empty lists, and each sequence is materialised once here because it
        // is filtered several times below.
        var odemeler = adisyonOdemeleri?.ToList() ?? [];
        var cariler = cariTahsilatlari?.ToList() ?? [];

        var cariAlacak = odemeler.Where(CariAlacakMi).Sum(s => s.Tutar);
        var nakitTahsilat = odemeler.Where(KasayaGirenNakitMi).Sum(s => s.Tutar);
        var kasayaGirmeyen = odemeler
            .Where(w => !CariAlacakMi(w) && !w.KasayaGirer)
            .Sum(s => s.Tutar);
        // A non-cash row that also skips the drawer is counted both here and in kasayaGirmeyen, so
        // these totals can overlap.
        var nakitDisi = odemeler
            .Where(w => !CariAlacakMi(w) && !w.NakitMi)
            .Sum(s => s.Tutar);
        var nakitCariTahsilati = cariler
            .Where(KasayaGirenNakitMi)
            .Sum(s => s.Tutar);

        // Non-cash and cari rows never reach the drawer: opening 500, drawer cash 1200 and cash
        // current-account collections 300 give 2000.
        var beklenenKasa = acilisTutari + nakitTahsilat + nakitCariTahsilati;
        return new KasaBeklenenTutar(acilisTutari, nakitTahsilat, nakitDisi, cariAlacak,
            kasayaGirmeyen, nakitCariTahsilati, beklenenKasa);
    }

    /// <summary>
    /// Kasa farkını hesaplar: sayilanTutar - beklenenTutar
    /// </summary>
    public static decimal KasaFarkiHesapla(decimal sayilanTutar, decimal beklenenTutar)
    {
        // Negative means a shortage: counted 1950 against expected 2000 gives -50.
        return sayilanTutar - beklenenTutar;
    }

    private static bool CariAlacakMi(KasaTahsilatSatiri satir) => satir.CariMi;

    private static bool KasayaGirenNakitMi(KasaTahsilatSatiri satir)
        => !CariAlacakMi(satir) && satir.NakitMi && satir.KasayaGirer;
}
