/*
 * Derives from one StokDurumGirdisi snapshot the list of stock warning types that apply. Each
 * condition in a fixed table is tested against the same input, so several warnings can hold
 * together. An example is Tukendi with SktYaklasiyor.
 */
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Bir kalem için uyarı durumlarını türetir. SAF — oturum, DI yok.
/// </summary>
public static class StokUyariDegerlendirici
{
    /// <summary>
    /// Table order sets the order of the returned list. TukenmekUzere treats a lead time of zero or
    /// less as one day: with TedarikSuresiGun 3 it fires for KalanGun 2, with TedarikSuresiGun 0
    /// only below 1.
    /// </summary>
    private static readonly IReadOnlyList<(StokUyariTipi Tip, Func<StokDurumGirdisi, bool> Kosul)> Kosullar =
    [
        (StokUyariTipi.NegatifStok, static g => g.MevcutMiktar < 0),
        (StokUyariTipi.Tukendi, static g => g.MevcutMiktar == 0),
        (StokUyariTipi.KritikAltinda, static g =>
            g.KritikSeviye > 0 && g.MevcutMiktar > 0 && g.MevcutMiktar <= g.KritikSeviye),
        (StokUyariTipi.SiparisNoktasinda, static g => g.Plan.OnerilenMiktar > 0),
        (StokUyariTipi.TukenmekUzere, static g =>
            g.Plan.KalanGun is { } kalan && g.MevcutMiktar > 0
            && kalan < Math.Max(1, g.TedarikSuresiGun)),
        (StokUyariTipi.FazlaStok, static g => FazlaMi(g)),
        (StokUyariTipi.Hareketsiz, static g =>
            g.MevcutMiktar > 0
            && (g.SonHareketTarihi is null || (g.Simdi - g.SonHareketTarihi.Value).TotalDays > StokAnalizSabitleri.HareketsizGun)),
        (StokUyariTipi.SktGecti, static g =>
            g.EnYakinSkt is { } t && t.Date < g.Simdi.Date),
        (StokUyariTipi.SktYaklasiyor, static g =>
            g.EnYakinSkt is { } t && t.Date >= g.Simdi.Date
            && (t.Date - g.Simdi.Date).TotalDays <= StokAnalizSabitleri.SktUyariGun),
        (StokUyariTipi.YuksekFire, static g =>
            g.FireToplami > 0 && g.FireToplami / (g.FireToplami + g.TuketimToplami) > StokAnalizSabitleri.YuksekFireOrani),
    ];

    /// <summary>
    /// Returns an empty list when no condition holds.
    /// </summary>
    public static List<StokUyariTipi> Degerlendir(StokDurumGirdisi girdi) =>
        Kosullar.Where(w => w.Kosul(girdi)).Select(static s => s.Tip).ToList();

    private static bool FazlaMi(StokDurumGirdisi g)
    {
        // A positive maximum level decides alone. Otherwise the plan's days of cover are compared
        // with FazlaStokGun, and without a KalanGun there is no excess.
        if (g.MaksimumSeviye > 0)
        {
            return g.MevcutMiktar > g.MaksimumSeviye;
        }

        return g.Plan.KalanGun is { } kalan && kalan > StokAnalizSabitleri.FazlaStokGun;
    }
}
