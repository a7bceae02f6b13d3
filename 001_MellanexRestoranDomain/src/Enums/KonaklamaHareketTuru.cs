namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Konaklama hesabındaki hareketin türü.
/// </summary>
public enum KonaklamaHareketTuru
{
    /// <summary>
    /// Oda ücreti.
    /// </summary>
    OdaUcreti = 1,

    /// <summary>
    /// Ekstra harcama.
    /// </summary>
    Ekstra = 2,

    /// <summary>
    /// Ödeme.
    /// </summary>
    Odeme = 3,

    /// <summary>
    /// İade.
    /// </summary>
    Iade = 4
}
