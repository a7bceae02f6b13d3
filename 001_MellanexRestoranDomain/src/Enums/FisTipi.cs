namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Yazdırılacak fiş şablonunun türü.
/// </summary>
public enum FisTipi
{
    /// <summary>Hesap fişi / adisyon.</summary>
    Adisyon = 1,

    /// <summary>Ödeme fişi.</summary>
    Odeme = 2,

    /// <summary>İade fişi.</summary>
    Iade = 3,

    /// <summary>Mutfak fişi.</summary>
    Mutfak = 4,

    /// <summary>Gün sonu / kapanış fişi.</summary>
    GunSonu = 5
}
