namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Raporlarda kullanılan zaman sabitleri.
/// </summary>
public static class ZamanSabitleri
{
    public const int GunlukTrendGunSayisi = 14;
    public const int AylikTrendAySayisi = 12;
    public const int EnCokSatanUrunSayisi = 5;
    public const int PersonelSiralamaSayisi = 5;
    public const int SaatlikYogunlukGunSayisi = 7;

    /// <summary>
    /// Türkiye saatinin UTC'den farkı.
    /// </summary>
    public static readonly TimeSpan TurkiyeUtcFarki = TimeSpan.FromHours(3);
}
