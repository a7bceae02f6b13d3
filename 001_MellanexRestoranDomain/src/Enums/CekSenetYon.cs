namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Belgenin firmaya giriş/çıkış yönü.
/// </summary>
public enum CekSenetYon
{
    /// <summary>
    /// Alınan (alacak).
    /// </summary>
    Alinan = 1,

    /// <summary>
    /// Verilen (borç).
    /// </summary>
    Verilen = 2,
}
