namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Siparişe kurye atanırken izlenen strateji.
/// </summary>
public enum KuryeAtamaStratejisi
{
    /// <summary>
    /// En yakın kurye.
    /// </summary>
    EnYakin = 1,

    /// <summary>
    /// En az yükü olan kurye.
    /// </summary>
    EnAzYuk = 2,

    /// <summary>
    /// Sırayla.
    /// </summary>
    SiraIle = 3
}
