namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Ölçü biriminin ailesi.
/// </summary>
public enum BirimAilesi
{
    /// <summary>
    /// Ağırlık.
    /// </summary>
    Agirlik = 1,

    /// <summary>
    /// Hacim.
    /// </summary>
    Hacim = 2,

    /// <summary>
    /// Sayı: Adet.
    /// </summary>
    Sayi = 3
}
