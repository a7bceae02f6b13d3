namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Adisyon kaleminin durumunu ifade eder.
/// </summary>
public enum KalemDurum
{
    /// <summary>
    /// Aktif kalem.
    /// </summary>
    Aktif = 1,

    /// <summary>
    /// İptal edilmiş kalem.
    /// </summary>
    Iptal = 2,

    /// <summary>
    /// İkram kalemi.
    /// </summary>
    Ikram = 3,

    /// <summary>
    /// İade edilmiş kalem.
    /// </summary>
    Iade = 4
}
