namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>Tüketim istatistiğinin bütün çıktısı. Saf değer tipi.</summary>
public sealed record TuketimIstatistigi(
    decimal Ortalama,
    decimal StandartSapma,
    decimal Egilimli,
    decimal Toplam)
{
    /// <summary>Sipariş üretimi ve yakınlık uyarıları için günlük tahmin: ortalama ile eğilimin büyüğü.</summary>
    public decimal GunlukTahmin => Math.Max(Ortalama, Egilimli);

    /// <summary>
    /// Shared instance returned for an empty series, so every field, and therefore GunlukTahmin, is
    /// zero.
    /// </summary>
    public static readonly TuketimIstatistigi Bos = new(0, 0, 0, 0);
}
