/*
 * Gives the great-circle distance in metres between two latitude/longitude points given in
 * degrees, and a whole-minute travel estimate from a distance and an average speed in km/h.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Moto kurye — mesafe ve tahmini süre.
/// </summary>
public static class KonumHesaplayici
{
    private const double DunyaYaricapiMetre = 6_371_000.0;

    /// <summary>İki koordinat arası metre (Haversine).</summary>
    public static double MesafeMetre(double enlem1, double boylam1, double enlem2, double boylam2)
    {
        var dLat = Radyan(enlem2 - enlem1);
        var dLon = Radyan(boylam2 - boylam1);
        var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(Radyan(enlem1)) * Math.Cos(Radyan(enlem2))
                * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * DunyaYaricapiMetre * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
    }

    /// <summary>Tahmini süre (dakika).</summary>
    public static int TahminiSureDakika(double mesafeMetre, double ortalamaHizKmS)
    {
        // Zero or negative speed returns 0 instead of dividing by zero.
        if (ortalamaHizKmS <= 0)
            return 0;
        var saat = mesafeMetre / 1000.0 / ortalamaHizKmS;
        // Rounded up: 2600 m at 30 km/h is about 0.0867 h, or 5.2 minutes, which gives 6.
        return (int)Math.Ceiling(saat * 60);
    }

    private static double Radyan(double derece) => derece * Math.PI / 180.0;
}
