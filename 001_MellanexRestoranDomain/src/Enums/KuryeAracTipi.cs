namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kuryenin kullandığı araç.
/// </summary>
public enum KuryeAracTipi
{
    /// <summary>
    /// Numbered 1 to 4; an unset value (0) matches no vehicle.
    /// </summary>
    Motosiklet = 1,
    Otomobil = 2,
    Bisiklet = 3,
    Yaya = 4
}
