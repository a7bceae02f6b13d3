/*
 * Picks a courier id for a delivery. Candidates are first filtered to those working (not off-shift
 * or on break) who still have spare capacity. One is then chosen by lowest load, by longest wait
 * since the last assignment, or by distance to the target. The distance rule falls back to the
 * load rule when coordinates are missing. Returns null when no candidate qualifies.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

using Mellanex.Restoran.Domain.Enums;

/// <summary>Paket teslimi icin uygun kuryeyi secer.</summary>
public static class KuryeAtamaHesaplayici
{
    /// <summary>Uygun kuryelerden stratejiye gore birini secer; uygun kurye yoksa null.</summary>
    public static Guid? UygunKuryeyiSec(
        IReadOnlyCollection<KuryeAdayi> adaylar,
        TeslimatHedefi hedef,
        KuryeAtamaStratejisi strateji)
    {
        var uygunlar = adaylar.Where(Uygun).ToList();
        // This early return keeps First() in every strategy from throwing on an empty list.
        if (uygunlar.Count == 0)
        {
            return null;
        }

        // Any strategy value other than EnAzYuk and SiraIle, including undefined enum values, goes
        // to the nearest-courier rule.
        var secilen = strateji switch
        {
            KuryeAtamaStratejisi.EnAzYuk => EnAzYuk(uygunlar),
            KuryeAtamaStratejisi.SiraIle => SiraIle(uygunlar),
            _ => EnYakin(uygunlar, hedef),
        };
        return secilen.KuryeId;
    }

    private static bool Uygun(KuryeAdayi aday)
    {
        if (aday.Durum is KuryeDurumu.MesaiDisi or KuryeDurumu.Molada)
        {
            return false;
        }

        // Example: 2 open of a maximum of 3 qualifies, but 3 of 3 does not, and a maximum of 0
        // excludes the courier.
        return aday.AcikTeslimatSayisi < aday.EnCokEszamanliPaket;
    }

    /// <summary>En az acik teslimat; esitlikte en eski atama.</summary> 
    private static KuryeAdayi EnAzYuk(IEnumerable<KuryeAdayi> adaylar)
        => adaylar
            .OrderBy(aday => aday.AcikTeslimatSayisi)
            .ThenBy(aday => aday.SonAtamaTarihi ?? DateTime.MinValue)
            .First();

    /// <summary>En eski atanan (cok bekleyen kurye).</summary> 
    private static KuryeAdayi SiraIle(IEnumerable<KuryeAdayi> adaylar)
        => adaylar
            .OrderBy(aday => aday.SonAtamaTarihi ?? DateTime.MinValue)
            .ThenBy(aday => aday.AcikTeslimatSayisi)
            .First();

    private static KuryeAdayi EnYakin(
        IReadOnlyCollection<KuryeAdayi> adaylar,
        TeslimatHedefi hedef)
    {
        if (hedef.Enlem is null || hedef.Boylam is null)
        {
            return EnAzYuk(adaylar);
        }

        // Couriers without a location are dropped here, so they are never chosen when at least one
        // located courier exists.
        var konumlu = adaylar
            .Where(aday => aday.Enlem is not null && aday.Boylam is not null)
            .ToList();
        if (konumlu.Count == 0)
        {
            return EnAzYuk(adaylar);
        }

        // A distance tie goes to the courier with fewer open deliveries.
        return konumlu
            .OrderBy(aday => KonumHesaplayici.MesafeMetre(
                aday.Enlem!.Value, aday.Boylam!.Value, hedef.Enlem.Value, hedef.Boylam.Value))
            .ThenBy(aday => aday.AcikTeslimatSayisi)
            .First();
    }
}
