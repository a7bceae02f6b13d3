namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// ABC analizi sınıflarını ifade eder: A (%80) → B (%15) → C (%5).
/// </summary>
public enum AbcSinifi
{
    /// <summary>
    /// A sınıfı.
    /// </summary>
    A = 1,

    /// <summary>
    /// B sınıfı.
    /// </summary>
    B = 2,

    /// <summary>
    /// C sınıfı.
    /// </summary>
    C = 3
}
