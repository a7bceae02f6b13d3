namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Belgenin türü.
/// </summary>
public enum CekSenetTuru
{
    /// <summary>
    /// Çek.
    /// </summary>
    Cek = 1,

    /// <summary>
    /// Senet.
    /// </summary>
    Senet = 2,
}
