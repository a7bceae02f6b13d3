/*
 * Checks the payment lines of a delivery against the amount to collect and returns the first
 * problem found, or Yok. Pre-paid deliveries may carry no lines at all. Otherwise the line count,
 * line amounts, types, the cari rule and the exact total are checked in that order. Birlestir sums
 * lines that share a payment type, keeping the order in which each type first appears.
 */
namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Teslimat ödeme satırı — ödeme tipi ve tutarı.</summary>
public readonly record struct TeslimatOdemeSatiri(Guid OdemeTipiId, decimal Tutar);

/// <summary>
/// Satırın doğrulama için gereken tek bilgisi: cari devir tipi mi.
/// </summary>
public readonly record struct TeslimatOdemeTipiOzeti(Guid Id, bool CariMi);

/// <summary>
/// Teslimat ödemesinin doğrulanması.
/// </summary>
public static class TeslimatOdemeHesaplayici
{
    /// <summary>
    /// Tahsil satırı sayısı üst sınırı.
    /// </summary>
    public const int EnCokSatirSayisi = 4;

    /// <summary>
    /// Aynı ödeme tipindeki satırları tutarlarını toplayarak tek satırda birleştirir.
    /// </summary>
    public static IReadOnlyList<TeslimatOdemeSatiri> Birlestir(IReadOnlyList<TeslimatOdemeSatiri> satirlar) =>
        satirlar.GroupBy(g => g.OdemeTipiId)
                .Select(g => new TeslimatOdemeSatiri(g.Key, g.Sum(s => s.Tutar)))
                .ToList();

    public static TeslimatOdemeHatasi Dogrula(bool onOdemeliMi, decimal tahsilatTutari,
                                              IReadOnlyList<TeslimatOdemeSatiri> satirlar,
                                              IReadOnlyCollection<TeslimatOdemeTipiOzeti> tipler)
    {
        if (onOdemeliMi) return satirlar.Count == 0 ? TeslimatOdemeHatasi.Yok : TeslimatOdemeHatasi.OnOdemeliOdemeAlinmaz;

        // With nothing to collect, any lines present go unchecked.
        if (tahsilatTutari <= 0) return TeslimatOdemeHatasi.Yok;
        if (satirlar.Count == 0) return TeslimatOdemeHatasi.OdemeZorunlu;
        // The limit counts lines as given, so five lines fail even if they share types.
        if (satirlar.Count > EnCokSatirSayisi) return TeslimatOdemeHatasi.SatirSiniri;

        return SatirlariDogrula(tahsilatTutari, satirlar, tipler);
    }

    private static TeslimatOdemeHatasi SatirlariDogrula(decimal tahsilatTutari, IReadOnlyList<TeslimatOdemeSatiri> satirlar, IReadOnlyCollection<TeslimatOdemeTipiOzeti> tipler)
    {
        if (satirlar.Any(satir => satir.Tutar <= 0)) return TeslimatOdemeHatasi.SatirGecersiz;

        IReadOnlyList<TeslimatOdemeTipiOzeti> bulunanTipler = satirlar
            .Select(satir => tipler.FirstOrDefault(tip => tip.Id == satir.OdemeTipiId))
            .ToList();
        // FirstOrDefault yields a default struct when no type matches, so an empty Id marks a
        // missing type.
        if (bulunanTipler.Any(tip => tip.Id == Guid.Empty)) return TeslimatOdemeHatasi.TipBulunamadi;
        if (bulunanTipler.Any(tip => tip.CariMi)) return TeslimatOdemeHatasi.CariKabulEdilmez;
        // The sum must match exactly: 60 + 40 passes for 100, but 60 + 39.99 does not.
        if (satirlar.Sum(satir => satir.Tutar) != tahsilatTutari) return TeslimatOdemeHatasi.ToplamUyusmuyor;

        return TeslimatOdemeHatasi.Yok;
    }
}
