namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// ÖKC cihazının türü.
/// </summary>
public enum OkcCihazTipi
{
    /// <summary>
    /// Mock sits among the device types at 4; no member is 0.
    /// </summary>
    Gmp3 = 1,
    TokenWire = 2,
    TokenCloud = 3,
    Mock = 4
}
