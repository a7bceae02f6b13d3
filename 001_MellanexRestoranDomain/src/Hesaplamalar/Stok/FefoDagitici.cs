namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Bir çıkış hareketinin miktarının hangi parti(ler)den ne kadar düşeceğini FEFO sırasıyla hesaplar:
/// son kullanma tarihi olan partiler tarihe göre önce, tarihsizler sonra gelir; eşitlikte giriş tarihi
/// belirler. Böylece aynı girdi hep aynı sonucu üretir.
/// </summary>
public static class FefoDagitici
{
    /// <summary>Hangi parti(ler)in kaç alacağı ve partilerin karşılayamadığı kalan miktar.</summary>
    public static (List<PartiDusumu> Dusumler, decimal Karsilanmayan) Dagit(IEnumerable<PartiBakiyesi> partiler, decimal miktar)
    {
        List<PartiDusumu> dusumler = [];
        // A negative request is treated as zero, giving no deductions.
        decimal kalan = Math.Max(0, miktar);

        foreach (PartiBakiyesi parti in Sirala(partiler))
        {
            // Stops once the request is met, so later batches get no zero-quantity rows.
            if (kalan <= 0) break;
            decimal alinan = Math.Min(parti.Kalan, kalan);
            dusumler.Add(new PartiDusumu(parti.Id, alinan));
            kalan -= alinan;
        }
        // A positive remainder means the batches could not cover the request; the caller must
        // decide what to do with it.
        return (dusumler, kalan);
    }

    /// <summary>Bakiyesi kalan partileri FEFO sırasına dizer.</summary>
    private static IEnumerable<PartiBakiyesi> Sirala(IEnumerable<PartiBakiyesi> partiler) =>
        partiler.Where(w => w.Kalan > 0)
                .OrderBy(o => !o.SonKullanmaTarihi.HasValue)    // tarihli partiler önce
                .ThenBy(o => o.SonKullanmaTarihi)
                .ThenBy(o => o.GirisTarihi);
}
