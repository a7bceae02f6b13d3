namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kampanyanın hangi durumlarda geçerli olacağını belirleyen kuralların türü.
/// </summary>
public enum KampanyaKosulTipi
{
    /// <summary>
    /// Haftanın günü.
    /// </summary>
    HaftaGunu = 1,

    /// <summary>
    /// Saat aralığı.
    /// </summary>
    SaatAraligi = 2,

    /// <summary>
    /// En az sepet tutarı.
    /// </summary>
    MinSepetTutari = 3,

    /// <summary>
    /// En az adet.
    /// </summary>
    MinAdet = 4,

    /// <summary>
    /// Kategori.
    /// </summary>
    Kategori = 5,

    /// <summary>
    /// Ürün.
    /// </summary>
    Urun = 6,

    /// <summary>
    /// Satış tipi (kanal).
    /// </summary>
    SatisTipi = 7,

    /// <summary>
    /// Kupon kodu.
    /// </summary>
    KuponKodu = 8,

    /// <summary>
    /// Gün sonu açık kalem kurtarma; QR menüde gösterilmez.
    /// </summary>
    GunSonuAcikKalemKurtarma = 9
}
