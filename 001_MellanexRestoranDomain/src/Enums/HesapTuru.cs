namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Bir hesabın kasa mı yoksa banka hesabı mı olduğunu belirtir.
/// </summary>
public enum HesapTuru
{
    /// <summary>
    /// Kasa hesabı.
    /// </summary>
    Kasa = 1,

    /// <summary>
    /// Banka hesabı.
    /// </summary>
    Banka = 2,
}
