namespace Mellanex.Restoran.Domain.Enums;

/// <summary>QR sipariş kaydının hangi kanaldan geldiği.</summary>
public enum QrSiparisTipi
{
    /// <summary>
    /// Only two origins; zero is not a valid order type.
    /// </summary>
    Masa  = 1,
    Paket = 2
}
