/*
 * Builds a reorder plan for one stock item from consumption statistics. Safety stock, reorder
 * point and target stock feed a suggested order quantity rounded up to whole packs, alongside days
 * of cover left.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

public sealed record SiparisPlani(
    decimal GuvenlikStogu,
    decimal YenidenSiparisNoktasi,
    decimal HedefStok,
    decimal OnerilenMiktar,
    decimal? KalanGun);

public sealed record SiparisPlaniGirdisi(
    decimal MevcutMiktar,
    decimal YoldakiMiktar,
    TuketimIstatistigi Tuketim,
    int TedarikSuresiGun,
    int GozdenGecirmeGunu,
    decimal HizmetSeviyesiZ,
    int PaketIciAdet,
    decimal MaksimumSeviye);

/// <summary>
/// Bir stok kaleminin ne kadar erken sipariş edilmesi gerektiğini yönetim/plan
/// modeliyle hesaplar. Bu sınıf veritabanına bağlı değildir.
/// </summary>
public static class SiparisPlaniHesaplayici
{
    public static SiparisPlani Hesapla(SiparisPlaniGirdisi girdi)
    {
        var gunluk = girdi.Tuketim.GunlukTahmin;
        var tedarik = Math.Max(0, girdi.TedarikSuresiGun);
        // Safety stock is Z × standard deviation × √lead days, with lead floored at 1 under the
        // root so a zero lead time keeps some safety stock. For example, Z 1.65, deviation 2 and
        // lead 4 give 6.6.
        var guvenlik = Yuvarla(girdi.HizmetSeviyesiZ * girdi.Tuketim.StandartSapma * (decimal)Math.Sqrt(Math.Max(1, tedarik)));
        // With daily 5, lead 4 and safety 6.6, the reorder point is 26.6.
        var yenidenSiparisNoktasi = Yuvarla(gunluk * tedarik + guvenlik);
        var hedefStok = Yuvarla(HedefStok(girdi, gunluk, tedarik, guvenlik));

        var kullanilabilir = girdi.MevcutMiktar + girdi.YoldakiMiktar;
        // An order is suggested only when there is consumption and on-hand plus in-transit stock
        // is at or below the reorder point. It tops stock up to the target.
        var oneri = gunluk > 0 && kullanilabilir <= yenidenSiparisNoktasi
            ? PaketeYuvarla(hedefStok - kullanilabilir, girdi.PaketIciAdet)
            : 0m;

        return new SiparisPlani(guvenlik, yenidenSiparisNoktasi, hedefStok, oneri, KalanGun(girdi.MevcutMiktar, gunluk));
    }

    private static decimal HedefStok(SiparisPlaniGirdisi girdi, decimal gunluk, int tedarik, decimal guvenlik)
    {
        var ham = gunluk * (tedarik + Math.Max(0, girdi.GozdenGecirmeGunu)) + guvenlik;
        // A positive maximum caps the target, while zero or less means no cap.
        return girdi.MaksimumSeviye > 0 ? Math.Min(ham, girdi.MaksimumSeviye) : ham;
    }

    private static decimal PaketeYuvarla(decimal miktar, int paketIciAdet)
    {
        if (miktar <= 0)
            return 0;
        if (paketIciAdet <= 1)
            return Math.Ceiling(miktar);
        // For example, 13 with packs of 6 rounds to 18.
        return Math.Ceiling(miktar / paketIciAdet) * paketIciAdet;
    }

    private static decimal? KalanGun(decimal mevcut, decimal gunluk)
        => gunluk <= 0 ? null : Math.Round(Math.Max(0, mevcut) / gunluk, 1);

    private static decimal Yuvarla(decimal deger) => Math.Round(deger, 3);
}
