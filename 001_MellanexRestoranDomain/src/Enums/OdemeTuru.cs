namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Bir ödemenin ya da ödeme tanımının temsil ettiği tahsilat türü.
/// </summary>
public enum OdemeTuru
{
    /// <summary>
    /// Nakit ödeme.
    /// </summary>
    Nakit = 1,

    /// <summary>
    /// Kredi kartı.
    /// </summary>
    KrediKarti = 2,

    /// <summary>
    /// Banka kartı.
    /// </summary>
    BankaKarti = 3,

    /// <summary>
    /// Yemek kartı.
    /// </summary>
    YemekKarti = 4,

    /// <summary>
    /// Havale/EFT.
    /// </summary>
    HavaleEft = 5,

    /// <summary>
    /// QR mobil ödeme.
    /// </summary>
    QrMobil = 6,

    /// <summary>
    /// Hediye çeki.
    /// </summary>
    HediyeCeki = 7,

    /// <summary>
    /// Cari (veresiye/hesaba yaz).
    /// </summary>
    Cari = 8,

    /// <summary>
    /// Online platform.
    /// </summary>
    OnlinePlatform = 9
}
