namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Sabit kıymetin yıllık amortisman tablosunu hesaplayan fonksiyon.
///
/// Örnek: 1.000.000 ₺ bedel, %20 oran, 2026'da alındı →
/// 2026: 200.000 (birikmiş 200.000, değer 800.000) … 2030: 200.000 (birikmiş 1.000.000, değer 0).
/// Son satırda kalan bakiye aşılmaz; değer 0'da tablo biter.
/// </summary>
public static class AmortismanHesaplayici
{
    /// <summary>Oran uygulayarak yıllık satırları üretir. Geçersiz girdide boş liste döner.</summary>
    public static IReadOnlyList<AmortismanSatiri> Hesapla(int baslangicYili, decimal alisBedeli, decimal amortismanOrani, int ondalik = 2)
    {
        // Bedel yoksa veya oran sıfırsa tablo üretilemez.
        if (alisBedeli <= 0 || amortismanOrani <= 0)
        {
            return Array.Empty<AmortismanSatiri>();
        }

        // Rate is a percentage, so 1,000,000 at 20 gives 200,000 per year.
        decimal yillikTutar = Math.Round(alisBedeli * amortismanOrani / 100, ondalik, MidpointRounding.AwayFromZero);

        // Oran çok küçükse yıllık tutar sıfır yuvarlanır — sonsuz döngüye girmemek için tablo üretilemez.
        if (yillikTutar <= 0)
        {
            return Array.Empty<AmortismanSatiri>();
        }

        List<AmortismanSatiri> satirlar = [];
        decimal kalanBakiye = alisBedeli;
        decimal birikmis = 0M;
        int yil = baslangicYili;

        // Terminates because yillikTutar is checked positive above and the balance shrinks by at
        // least that much or reaches exactly zero.
        while (kalanBakiye > 0)
        {
            // The last year takes only the remainder, so the book value ends at exactly 0 and
            // never goes negative. Example: 1,000 at 30% gives 300, 300, 300, 100.
            decimal donem = Math.Min(yillikTutar, kalanBakiye);
            kalanBakiye -= donem;
            birikmis += donem;
            satirlar.Add(new AmortismanSatiri(yil, donem, birikmis, kalanBakiye));
            yil++;
        }

        return satirlar;
    }
}

/// <summary>Amortisman tablosunun tek yılına ait satır.</summary>
public record AmortismanSatiri(int Yil, decimal DonemAmortismani, decimal BirikmisAmortisman, decimal DefterDegeri);
