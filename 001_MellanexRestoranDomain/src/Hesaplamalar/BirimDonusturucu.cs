using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Stok birimleri arasi donusum yardimcisi — ayni ailedeki birimler arasinda miktar donusturulur
/// (orn. 1 kg = 1000 gr, 1 lt = 1000 ml).
/// Sayi ailesinde yalnizca Paket ile diger birimler arasinda, paket_ici_adet tanimliysa donusum yapilir
/// (orn. 12 porsiyonluk paket: 24 porsiyon → 2 paket).
/// </summary>
public static class BirimDonusturucu
{
    /// <summary>
    /// Paket has a family here but no fixed factor below; its factor comes from paketIciAdet at
    /// call time.
    /// </summary>
    private static readonly Dictionary<StokBirim, BirimAilesi> Aileler = new()
    {
        [StokBirim.Kg] = BirimAilesi.Agirlik,
        [StokBirim.Gr] = BirimAilesi.Agirlik,
        [StokBirim.Lt] = BirimAilesi.Hacim,
        [StokBirim.Ml] = BirimAilesi.Hacim,
        [StokBirim.Adet] = BirimAilesi.Sayi,
        [StokBirim.Paket] = BirimAilesi.Sayi,
        [StokBirim.Porsiyon] = BirimAilesi.Sayi
    };

    private static readonly Dictionary<StokBirim, decimal> TabanKatsayilari = new()
    {
        [StokBirim.Kg] = 1000M,
        [StokBirim.Gr] = 1M,
        [StokBirim.Lt] = 1000M,
        [StokBirim.Ml] = 1M,
        [StokBirim.Adet] = 1M,
        [StokBirim.Porsiyon] = 1M
    };

    /// <summary>
    /// Not used by the conversions in this class; factors come from TabanKatsayilari.
    /// </summary>
    private const decimal BinKat = 1000M;

    /// <summary>Birimin ailesini doner; bilinmeyen birim Sayi ailesinden sayilir.</summary>
    public static BirimAilesi Ailesi(StokBirim birim) =>
        Aileler.TryGetValue(birim, out BirimAilesi aile) ? aile : BirimAilesi.Sayi;

    /// <summary>Agirlik/hacim birimleri bolunebilir; Sayi ailesindeki birimler (Adet/Paket/Porsiyon) bolunemez.</summary>
    public static bool BolunebilirMi(StokBirim birim) => Ailesi(birim) != BirimAilesi.Sayi;

    /// <summary>Stok birimiyle ayni aileden secilebilecek birimleri doner.</summary>
    public static IReadOnlyList<StokBirim> UyumluBirimler(StokBirim stokBirimi, int paketIciAdet)
    {
        BirimAilesi aile = Ailesi(stokBirimi);

        // The list order follows the dictionary's insertion order, so callers see units in the
        // order declared above.
        List<StokBirim> uyumlu = Aileler
            .Where(w => w.Value == aile)
            .Select(s => s.Key)
            .ToList();

        // Agirlik/hacim — ailedeki tum birimler birbirine cevrilebilir.
        if (aile != BirimAilesi.Sayi)
        {
            return [.. uyumlu];
        }

        // Stok birimi Paket ama paket_ici_adet tanimli degilse yalnizca Paket kullanilabilir.
        if (stokBirimi == StokBirim.Paket && paketIciAdet <= 0)
        {
            // Without a pack size, Paket cannot be converted to Adet or Porsiyon, so offering them
            // would allow undefined conversions.
            return [StokBirim.Paket];
        }

        // Stok birimi Paket degilse Paket listeden cikarilir.
        if (stokBirimi != StokBirim.Paket)
        {
            // A non-Paket stock unit keeps only itself, since Cevrilebilir rejects converting
            // between Adet and Porsiyon.
            uyumlu.RemoveAll(r => r != stokBirimi);
        }

        return [.. uyumlu];
    }

    /// <summary>İki birim arasında dönüşüm yapılabilir mi — aynı birim her zaman; ağırlık/hacimde aynı aile; sayı ailesinde yalnızca paket_ici_adet tanımlıyken Paket ile.</summary>
    public static bool Cevrilebilir(StokBirim kaynak, StokBirim hedef, int paketIciAdet)
    {
        if (kaynak == hedef)
        {
            return true;
        }

        if (Ailesi(kaynak) != Ailesi(hedef))
        {
            return false;
        }

        if (Ailesi(kaynak) != BirimAilesi.Sayi)
        {
            return true;
        }

        // Within Sayi only conversions touching Paket are allowed, and only with a known pack
        // size; Adet to Porsiyon is always false.
        return paketIciAdet > 0 && (kaynak == StokBirim.Paket || hedef == StokBirim.Paket);
    }

    /// <summary>Miktari kaynak birimden hedef birime cevirir, cevrilemezse null doner.</summary>
    public static decimal? Cevir(decimal miktar, StokBirim kaynak, StokBirim hedef, int paketIciAdet)
    {
        // Returns the amount untouched even when paketIciAdet is zero, before the convertibility
        // check.
        if (kaynak == hedef)
        {
            return miktar;
        }

        if (!Cevrilebilir(kaynak, hedef, paketIciAdet))
        {
            return null;
        }

        // Converts through the family base unit: 2 kg → 2000 gr → hedef; 24 Porsiyon with 12 per
        // pack → 24 / 12 = 2 Paket.
        decimal tabanMiktari = miktar * Katsayi(kaynak, paketIciAdet);
        decimal hedefKatsayi = Katsayi(hedef, paketIciAdet);
        return hedefKatsayi == 0M ? null : tabanMiktari / hedefKatsayi;
    }

    /// <summary>Taban birim: agirlik→gr, hacim→ml, sayi→adet. Paket icin katsayi paket_ici_adet'tir; tanimli degilse 1 sayilir.</summary>
    private static decimal Katsayi(StokBirim birim, int paketIciAdet)
    {
        if (birim == StokBirim.Paket)
        {
            // The 1 fallback only matters for callers reaching Katsayi directly; Cevir rejects
            // Paket conversions without a pack size first.
            return paketIciAdet <= 0 ? 1M : paketIciAdet;
        }

        return TabanKatsayilari.TryGetValue(birim, out decimal katsayi) ? katsayi : 1M;
    }

    /// <summary>Verilen miktar seçili birim için geçerli mi — miktar pozitif olmalı; bölünemeyen birimlerde ayrıca tam sayı olmalı.</summary>
    public static bool MiktarGecerliMi(decimal miktar, StokBirim birim)
    {
        if (miktar <= 0M)
        {
            return false;
        }

        // Only Sayi units need whole numbers: 1.5 kg passes, 1.5 Adet fails.
        return BolunebilirMi(birim) || decimal.Truncate(miktar) == miktar;
    }
}
