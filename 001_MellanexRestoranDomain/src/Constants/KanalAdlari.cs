using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Satış kanallarının ekranda gösterilen adları.
/// </summary>
public static class KanalAdlari
{
    /// <summary>
    /// Only four SatisTipi values are listed here. Getir returns the enum name for any other value
    /// rather than throwing.
    /// </summary>
    private static readonly Dictionary<SatisTipi, string> Adlar = new()
    {
        [SatisTipi.Masa] = "Masa",
        [SatisTipi.HizliSatis] = "Hızlı Satış",
        [SatisTipi.Paket] = "Paket Servis",
        [SatisTipi.GelAl] = "Gel-Al"
    };

    /// <summary>
    /// Kanalın adını döner; tanımlı değilse enum adını döner.
    /// </summary>
    public static string Getir(SatisTipi satisTipi) =>
        Adlar.TryGetValue(satisTipi, out var ad) ? ad : satisTipi.ToString();
}
