namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kasa oturumunun durumunu ifade eder.
/// </summary>
public enum KasaOturumDurum
{
    /// <summary>
    /// Açık oturum.
    /// </summary>
    Acik = 1,

    /// <summary>
    /// Kapalı oturum.
    /// </summary>
    Kapali = 2
}
