namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Modülün seviyesi.
/// </summary>
public enum ModulSeviye
{
    /// <summary>
    /// The level rises with the number, from Temel = 1 to Pro = 3.
    /// </summary>
    Temel = 1,
    Standart = 2,
    Pro = 3
}
