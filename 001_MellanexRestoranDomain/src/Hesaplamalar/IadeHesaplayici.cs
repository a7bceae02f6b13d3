namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Adisyon iadesinin tutar haritasını üreten fonksiyon.
///
/// Satır tutarları ve KDV'ler kalem kalem hesaplanıp toplanır; tüm tutarlar negatif işaretlidir.
/// </summary>
public static class IadeHesaplayici
{
    private const decimal YuzdeTabani = 100M;
    private const int TutarOndalik = 2;

    /// <summary>Bir satırın iade tutarı — (birim fiyat + seçenek ek fiyatı) × miktar × indirim oranı, negatif işaretli.</summary>
    public static decimal SatirTutariHesapla(IadeSatirGirdisi girdi) =>
        Yuvarla(-Math.Abs((girdi.BirimFiyat + girdi.SecenekEkFiyat) * girdi.Miktar * girdi.IndirimOrani));

    public static IadeToplam Hesapla(IEnumerable<IadeSatirGirdisi> satirlar)
    {
        // Each line is rounded to 2 places before summing, unlike the VAT which is summed
        // unrounded and rounded once.
        var satirTutarlari = satirlar.Select(s => new { Tutar = SatirTutariHesapla(s), s.KdvOrani }).ToList();

        decimal araToplam = Yuvarla(satirTutarlari.Sum(s => s.Tutar));
        // Amounts are VAT-inclusive and negative, so the extracted VAT comes out negative too:
        // −118 at 18% gives −18.
        decimal kdvTutari = Yuvarla(satirTutarlari.Sum(s => s.Tutar * s.KdvOrani / (YuzdeTabani + s.KdvOrani)));

        // No separate discount is applied at this level; the discount ratio is already in each
        // line, so ara and genel toplam are the same value.
        return new IadeToplam(araToplam, kdvTutari, araToplam);
    }

    /// <summary>Kasada görünen indirim oranı (genel toplam / ara toplam); ara toplam sıfırsa 1.</summary>
    public static decimal IndirimOraniHesapla(decimal araToplam, decimal genelToplam) =>
        araToplam > 0 ? genelToplam / araToplam : 1M;

    private static decimal Yuvarla(decimal deger) => Math.Round(deger, TutarOndalik, MidpointRounding.AwayFromZero);
}

/// <summary>İade hesabına giren tek satır.</summary>
/// <param name="BirimFiyat">Satırın birim fiyatı</param>
/// <param name="SecenekEkFiyat">Satırın seçenek artış tutarları</param>
/// <param name="KdvOrani">KDV oranı</param>
/// <param name="Miktar">İade edilen miktar</param>
/// <param name="IndirimOrani">Kasada görünen indirim oranı (genel toplam / ara toplam)</param>
public record IadeSatirGirdisi(decimal BirimFiyat, decimal SecenekEkFiyat, decimal KdvOrani, decimal Miktar, decimal IndirimOrani);
