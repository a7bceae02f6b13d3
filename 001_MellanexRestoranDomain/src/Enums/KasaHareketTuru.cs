namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kasaya giren veya kasadan çıkan hareketin yönü.
/// </summary>
public enum KasaHareketTuru
{
    /// <summary>
    /// Kasaya giriş (tahsilat).
    /// </summary>
    Giris = 1,

    /// <summary>
    /// Kasadan çıkış (tediye).
    /// </summary>
    Cikis = 2
}
