namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Outcome of an activation attempt. It is zero-based, unlike most enums here.
/// </summary>
public enum EtkinlestirmeSonucu
{
    Etkin = 0,
    /// <summary>
    /// Anahtar başka bir kurulumda etkin.
    /// </summary>
    BaskaKurulumda = 1,
    /// <summary>
    /// The key was rejected. This differs from Ulasilamadi, where no answer came from the server.
    /// </summary>
    Gecersiz = 2,
    /// <summary>
    /// Sunucuya bağlanılamadı.
    /// </summary>
    Ulasilamadi = 3
}
