namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kontörün sahibinin türü.
/// </summary>
public enum KontorSahipTipi
{
    /// <summary>
    /// İşletme.
    /// </summary>
    Isletme = 1,

    /// <summary>
    /// Bayi.
    /// </summary>
    Bayi = 2
}
