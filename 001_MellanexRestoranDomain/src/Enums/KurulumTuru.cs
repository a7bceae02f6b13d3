namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kurulumun türü.
/// </summary>
public enum KurulumTuru
{
    /// <summary>
    /// Merkez kurulumu.
    /// </summary>
    Merkez = 1,

    /// <summary>
    /// Şube kurulumu.
    /// </summary>
    Sube = 2
}
