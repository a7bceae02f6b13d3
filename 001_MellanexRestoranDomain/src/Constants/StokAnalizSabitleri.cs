/*
 * Day thresholds, ratios and service-level Z values for stock analyses. Only the percentages 90,
 * 95, 98 and 99 have a Z value.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Stok analizlerinde kullanılan sabitler.
/// </summary>
public static class StokAnalizSabitleri
{
    public const int HareketsizGun = 30;
    public const int FazlaStokGun = 90;
    public const int SktUyariGun = 7;
    public const int VarsayilanAnalizGunu = 30;
    public const int EnUzunAnalizGunu = 365;
    public const int VarsayilanGozdenGecirmeGunu = 7;
    /// <summary>
    /// The default of 95 is a key of HizmetSeviyesiZ, so it maps to 1.65.
    /// </summary>
    public const int VarsayilanHizmetSeviyesi = 95;
    public const decimal EgilimKatsayisi = 0.3m;
    /// <summary>
    /// These are cumulative shares. A ends at 0.8 and B at 0.95, so B covers 0.95 − 0.8 = 0.15 and
    /// C covers the remaining 0.05.
    /// </summary>
    public const decimal ASinifiPayi = 0.8m;
    public const decimal BSinifiPayi = 0.95m;
    public const decimal YuksekFireOrani = 0.05m;

    /// <summary>
    /// Hizmet seviyesi yüzdesine karşılık gelen Z değerleri.
    /// </summary>
    public static readonly IReadOnlyDictionary<int, decimal> HizmetSeviyesiZ = new Dictionary<int, decimal>
    {
        [90] = 1.28m,
        [95] = 1.65m,
        [98] = 2.05m,
        [99] = 2.33m
    };
}
