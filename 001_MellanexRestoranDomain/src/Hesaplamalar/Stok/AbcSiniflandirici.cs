using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Kalemleri değerlerine göre azalan sırada dolaşır; her kalemi, kendisinden önceki kalemlerin toplam
/// değerdeki payına göre A/B/C sınıfına ayırır. Önceki toplam taşındığı için her satır için ayrı toplam
/// alınmaz. Eşit değerler arasında önce gelen önde kalır.
/// </summary>
public static class AbcSiniflandirici
{
    /// <param name="kalemler">(StokKartiId, değer) çiftleri.</param>
    public static Dictionary<Guid, AbcSinifi> Siniflandir(IEnumerable<(Guid StokKartiId, decimal Deger)> kalemler)
    {
        List<(Guid StokKartiId, decimal Deger)> azalan = kalemler.OrderByDescending(o => o.Deger).ToList();
        // Negative values are left out of the total so they cannot shrink other items' shares.
        decimal toplam = azalan.Sum(s => Math.Max(0m, s.Deger));
        Dictionary<Guid, AbcSinifi> sonuc = [];

        decimal onceki = 0m;
        foreach ((Guid stokKartiId, decimal deger) in azalan)
        {
            // The share is taken before adding this item, so the top item always starts at 0 and
            // is A even if it alone exceeds 80%. Example: values 70, 20, 10 give shares 0, 0.7,
            // 0.9, so A, A, B.
            decimal oran = toplam > 0 ? onceki / toplam : 1m;
            onceki += Math.Max(0m, deger);
            // Duplicate ids overwrite, so the last occurrence in value order wins.
            sonuc[stokKartiId] = Sinif(oran, deger);
        }
        return sonuc;
    }

    /// <param name="oncekiPay">Bu satırdan önceki tüm satırların oranı — sıfırsa bu en yüksek değerli satır.</param>
    private static AbcSinifi Sinif(decimal oncekiPay, decimal deger)
    {
        if (deger <= 0) return AbcSinifi.C;                     // değeri olmayan kalem doğrudan C
        if (oncekiPay < StokAnalizSabitleri.ASinifiPayi) return AbcSinifi.A;              // en değerli %80'lik dilim
        return oncekiPay < StokAnalizSabitleri.BSinifiPayi ? AbcSinifi.B : AbcSinifi.C;   // bir sonraki %15 B, kalan kuyruk C
    }
}
