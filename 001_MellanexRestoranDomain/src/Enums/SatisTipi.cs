namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so default(SatisTipi) matches no sale type.
/// </summary>
public enum SatisTipi
{
    Masa = 1,
    HizliSatis = 2,
    Paket = 3,
    GelAl = 4         // Kurye yok; mutfaktan cikinca alinir, cari/adres zorunlu degil
}
