namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Banka hareket yönü.
/// </summary>
public enum BankaHareketTuru
{
    /// <summary>
    /// Banka bakiyesine giriş.
    /// </summary>
    Giris = 1,

    /// <summary>
    /// Banka bakiyesinden çıkış.
    /// </summary>
    Cikis = 2
}
