/*
 * Works out which campaign rules apply to a cart and what discount each gives. Rules are tried
 * from highest priority down. Each rule must pass its date window, find its target lines and meet
 * every condition; only then is its discount computed. A rule that yields a positive discount is
 * added to the results. When such a rule is marked non-combinable, evaluation stops there.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Sepet üzerindeki kampanya/koşul kurallarını öncelik ve birleşebilirlik kurallarıyla uygular.</summary>
public static class KampanyaDegerlendirici
{
    /// <summary>
    /// Returns one result per applied rule, with the discount rounded to two decimals. An empty
    /// cart returns an empty list before any rule is looked at.
    /// </summary>
    public static List<KampanyaSonucu> Degerlendir(IReadOnlyList<KampanyaSepetKalemi> kalemler, KampanyaBaglami baglam, IReadOnlyList<KampanyaKurali> kurallar)
    {
        var sonuclar = new List<KampanyaSonucu>();
        if (kalemler.Count == 0)
        {
            return sonuclar;
        }

        // Rules with the same Oncelik are ordered by Ad, so the evaluation order is deterministic.
        foreach (var kural in kurallar.OrderByDescending(k => k.Oncelik).ThenBy(k => k.Ad))
        {
            if (!TarihUygun(kural, baglam.Zaman))
            {
                continue;
            }

            var hedef = HedefKalemler(kural, kalemler);
            if (!KosullarSaglandi(kural, baglam, hedef))
            {
                continue;
            }

            var indirim = IndirimHesapla(kural, hedef);
            // A rule that gives zero discount is skipped, so a non-combinable rule with nothing to
            // discount does not block the rules after it.
            if (indirim <= 0)
            {
                continue;
            }

            sonuclar.Add(new KampanyaSonucu(kural.Id, kural.Ad, Yuvarla(indirim)));
            if (kural.Birlesemez)
            {
                // Results already added by higher-priority rules are kept. Only the lower-priority
                // rules are cut off.
                break;
            }
        }

        return sonuclar;
    }

    /// <summary>
    /// Both date bounds are inclusive, and a missing bound leaves that side open.
    /// </summary>
    private static bool TarihUygun(KampanyaKurali k, DateTime zaman) =>
        (!k.BaslangicTarihi.HasValue || zaman >= k.BaslangicTarihi.Value) &&
        (!k.BitisTarihi.HasValue || zaman <= k.BitisTarihi.Value);

    private static List<KampanyaSepetKalemi> HedefKalemler(KampanyaKurali k, IReadOnlyList<KampanyaSepetKalemi> kalemler)
    {
        // A rule with no targets applies to every cart line.
        if (k.Hedefler.Count == 0)
        {
            return kalemler.ToList();
        }

        var urunler = k.Hedefler.Where(h => h.UrunId.HasValue).Select(h => h.UrunId!.Value).ToHashSet();
        var kategoriler = k.Hedefler.Where(h => h.KategoriId.HasValue).Select(h => h.KategoriId!.Value).ToHashSet();
        // A line matches when either its product or its category is listed.
        return kalemler.Where(x => urunler.Contains(x.UrunId) || kategoriler.Contains(x.KategoriId)).ToList();
    }

    private static bool KosullarSaglandi(KampanyaKurali k, KampanyaBaglami baglam, List<KampanyaSepetKalemi> hedef)
    {
        // Targeted rules whose targets match no cart line fail here. Untargeted rules always reach
        // the condition checks, and a rule with no conditions passes.
        if (k.Hedefler.Count > 0 && hedef.Count == 0)
        {
            return false;
        }

        return k.Kosullar.All(kosul => KosulSaglandi(kosul, baglam, hedef));
    }

    private static bool KosulSaglandi(KampanyaKosulKurali kosul, KampanyaBaglami baglam, List<KampanyaSepetKalemi> hedef) =>
        kosul.Tip switch
        {
            Domain.Enums.KampanyaKosulTipi.HaftaGunu => GunUygun(kosul.Deger, baglam.Zaman),
            Domain.Enums.KampanyaKosulTipi.SaatAraligi => SaatUygun(kosul.Deger, baglam.Zaman),
            Domain.Enums.KampanyaKosulTipi.MinSepetTutari => baglam.SepetToplam >= SayiCoz(kosul.Deger),
            Domain.Enums.KampanyaKosulTipi.MinAdet => hedef.Sum(h => h.Miktar) >= SayiCoz(kosul.Deger),
            Domain.Enums.KampanyaKosulTipi.SatisTipi => string.Equals(kosul.Deger, baglam.SatisTipi, StringComparison.OrdinalIgnoreCase),
            Domain.Enums.KampanyaKosulTipi.KuponKodu => string.Equals(kosul.Deger, baglam.KuponKodu, StringComparison.OrdinalIgnoreCase),
            Domain.Enums.KampanyaKosulTipi.Kategori or Domain.Enums.KampanyaKosulTipi.Urun => true,
            _ => true,
        };

    private static bool GunUygun(string deger, DateTime zaman)
    {
        // 1=Mon..7=Sun. DayOfWeek: 0=Sun..6=Sat.
        var gun = ((int)zaman.DayOfWeek + 6) % 7 + 1;
        return deger.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Any(p => int.TryParse(p, out var x) && x == gun);
    }

    private static bool SaatUygun(string deger, DateTime zaman)
    {
        var parcalar = deger.Split('-', StringSplitOptions.TrimEntries);
        if (parcalar.Length != 2 ||
            !TimeSpan.TryParse(parcalar[0], System.Globalization.CultureInfo.InvariantCulture, out var bas) ||
            !TimeSpan.TryParse(parcalar[1], System.Globalization.CultureInfo.InvariantCulture, out var bit))
        {
            return false;
        }

        var saat = zaman.TimeOfDay;
        // When the start is after the end, the range wraps past midnight. For "22:00-02:00", 01:00
        // matches through saat <= bit.
        return bas <= bit ? saat >= bas && saat <= bit : saat >= bas || saat <= bit;
    }

    private static decimal IndirimHesapla(KampanyaKurali k, List<KampanyaSepetKalemi> hedef)
    {
        var araToplam = hedef.Sum(h => h.SatirToplam);
        return k.EtkiTipi switch
        {
            Domain.Enums.KampanyaEtkiTipi.YuzdeIndirim => araToplam * k.EtkiDegeri / 100m,
            Domain.Enums.KampanyaEtkiTipi.TutarIndirim => Math.Min(k.EtkiDegeri, araToplam),
            Domain.Enums.KampanyaEtkiTipi.SabitFiyat => SabitFiyatIndirimi(k, hedef),
            Domain.Enums.KampanyaEtkiTipi.BedavaUrun => BedavaUrunIndirimi(k, hedef),
            _ => 0m,
        };
    }

    private static decimal SabitFiyatIndirimi(KampanyaKurali k, List<KampanyaSepetKalemi> hedef) =>
        hedef.Sum(h => Math.Max(0m, h.BirimFiyat - k.EtkiDegeri) * h.Miktar);

    private static decimal BedavaUrunIndirimi(KampanyaKurali k, List<KampanyaSepetKalemi> hedef)
    {
        if (k.AlAdet <= 0 || k.OdeAdet < 0 || k.OdeAdet >= k.AlAdet)
        {
            return 0m;
        }

        // Fractional quantities are floored, so 2.5 counts as 2 units. Sorting ascending means the
        // cheapest units become free.
        var birimler = hedef.SelectMany(h => Enumerable.Repeat(h.BirimFiyat, (int)Math.Floor(h.Miktar))).OrderBy(f => f).ToList();
        // With AlAdet 3, OdeAdet 2 and 7 units, this gives 7/3 = 2 full groups × 1 = 2 free units.
        var bedavaAdet = (birimler.Count / k.AlAdet) * (k.AlAdet - k.OdeAdet);
        return birimler.Take(bedavaAdet).Sum();
    }

    private static decimal SayiCoz(string deger) =>
        decimal.TryParse(deger, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var x) ? x : 0m;

    /// <summary>
    /// For example, 2.345 becomes 2.35.
    /// </summary>
    private static decimal Yuvarla(decimal deger) => Math.Round(deger, 2, MidpointRounding.AwayFromZero);
}
