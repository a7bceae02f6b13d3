namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Günlük tüketim serisinden ortalama, standart sapma ve eğilim türetir.
/// SAF; veritabanı, oturum, DI yok.
/// </summary>
public static class TuketimIstatistikHesaplayici
{
    /// <summary>Üstel ağırlıklı ortalamada yeni günün ağırlığı.</summary>
    private static readonly decimal EgilimAgirligi = 0.3m;

    public static TuketimIstatistigi Hesapla(IReadOnlyList<decimal> gunlukTuketimler)
    {
        if (gunlukTuketimler is null || gunlukTuketimler.Count == 0)
        {
            return TuketimIstatistigi.Bos;
        }

        var toplam = gunlukTuketimler.Sum();
        var ortalama = toplam / gunlukTuketimler.Count;
        // Population variance, dividing by n rather than n-1; a single day always gives 0.
        var ortalamaKare = gunlukTuketimler.Sum(s => (s - ortalama) * (s - ortalama)) / gunlukTuketimler.Count;
        // The variance goes through double for the square root, so the spread carries double
        // precision before rounding to 4 places.
        var std = (decimal)Math.Sqrt((double)ortalamaKare);
        var egilim = Egilim(gunlukTuketimler, ortalama);

        // The total is returned unrounded, while the other three are rounded to 4 places.
        return new TuketimIstatistigi(Yuvarla(ortalama), Yuvarla(std), Yuvarla(egilim), toplam);
    }

    /// <summary>Ortalamadan başlayan üstel ağırlıklı eğilim.</summary>
    private static decimal Egilim(IReadOnlyList<decimal> gunluk, decimal baslangic)
    {
        decimal skor = baslangic;
        foreach (var tuketim in gunluk)
        {
            // Seeded with the mean, so later days weigh more: mean 10 and a last day of 20 lift
            // the score by 0.3*(20-10)=3.
            skor = EgilimAgirligi * tuketim + (1 - EgilimAgirligi) * skor;
        }

        return skor;
    }

    /// <summary>4 ondalığa yuvarlar (<c>decimal.Round</c> varsayılanı).</summary>
    private static decimal Yuvarla(decimal deger) =>
        decimal.Round(deger, 4);
}
