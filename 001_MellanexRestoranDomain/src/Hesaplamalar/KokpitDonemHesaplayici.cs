/*
 * Builds the local-time current and previous reporting ranges for the owner dashboard and the
 * percent change between them. Local time is UTC shifted by a fixed offset constant. AralikHesapla
 * takes a local now, finds the period start by a daily, Monday-based weekly, monthly or yearly
 * rule, steps back one period, and caps the previous range at the current start.
 */
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Patron Kokpit donem hesaplari.
/// </summary>
public sealed record DonemAraligi(
    RaporDonemi Donem,
    DateTime Baslangic,
    DateTime Bitis,
    DateTime OncekiBaslangic,
    DateTime OncekiBitis);

public static class KokpitDonemHesaplayici
{
    public static DateTime YerelSimdi() => DateTime.UtcNow + ZamanSabitleri.TurkiyeUtcFarki;

    public static DateTime UtcyeCevir(DateTime yerelTarih) => yerelTarih - ZamanSabitleri.TurkiyeUtcFarki;

    public static DateTime YerelSaateCevir(DateTime utcTarih) => utcTarih + ZamanSabitleri.TurkiyeUtcFarki;

    public static DonemAraligi AralikHesapla(RaporDonemi donem, DateTime yerelSimdi)
    {
        var baslangic = DonemBaslangici(donem, yerelSimdi);
        var oncekiBaslangic = OncekiDonemBaslangici(donem, baslangic);
        var gecenSure = yerelSimdi - baslangic;
        // The previous range is cut to the same elapsed length, never past the current start, so Tuesday 10:00 in a weekly view
        // compares with last Monday 00:00 to last Tuesday 10:00.
        var oncekiBitis = oncekiBaslangic + gecenSure;
        return new DonemAraligi(donem, baslangic, yerelSimdi, oncekiBaslangic, oncekiBitis < baslangic ? oncekiBitis : baslangic);
    }

    /// <summary>Önceki dönemle yüzde değişim; önceki sıfırsa null.</summary>
    public static decimal? DegisimYuzdesi(decimal simdiki, decimal onceki)
    {
        // A zero baseline has no meaningful ratio, so callers get null instead of a division
        // error.
        if (onceki == 0)
            return null;
        // Rounded to one decimal: 150 against 120 gives 25.0.
        return Math.Round((simdiki - onceki) / onceki * 100m, 1);
    }

    /// <summary>
    /// Any value other than the three named periods falls to the yearly case, starting on 1
    /// January.
    /// </summary>
    private static DateTime DonemBaslangici(RaporDonemi donem, DateTime yerelSimdi) => donem switch
    {
        RaporDonemi.Gunluk => yerelSimdi.Date,
        RaporDonemi.Haftalik => yerelSimdi.Date.AddDays(-HaftaninGunu(yerelSimdi)),
        RaporDonemi.Aylik => new DateTime(yerelSimdi.Year, yerelSimdi.Month, 1),
        _ => new DateTime(yerelSimdi.Year, 1, 1)
    };

    private static DateTime OncekiDonemBaslangici(RaporDonemi donem, DateTime baslangic) => donem switch
    {
        RaporDonemi.Gunluk => baslangic.AddDays(-1),
        RaporDonemi.Haftalik => baslangic.AddDays(-7),
        RaporDonemi.Aylik => baslangic.AddMonths(-1),
        _ => baslangic.AddYears(-1)
    };

    /// <summary>Pazartesi=0 ... Pazar=6</summary>
    private static int HaftaninGunu(DateTime tarih)
    {
        var d = (int)tarih.DayOfWeek;
        // Moves Sunday from 0 to 6 and Monday from 1 to 0, so Wednesday (3) gives 2.
        return (d + 6) % 7;
    }
}
