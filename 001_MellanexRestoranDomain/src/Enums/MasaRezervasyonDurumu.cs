namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Masa rezervasyonunun durumu.
/// </summary>
public enum MasaRezervasyonDurumu
{
    /// <summary>
    /// Zero-based, unlike most enums here, so an unset value reads as Bekliyor.
    /// </summary>
    Bekliyor = 0,
    Geldi = 1,
    Gelmedi = 2,
    Iptal = 3
}
