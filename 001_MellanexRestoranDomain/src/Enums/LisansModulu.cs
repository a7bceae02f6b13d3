namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Lisansla açılan modüller.
/// </summary>
public enum LisansModulu
{
    /// <summary>
    /// The values are powers of two, so modules combine bitwise. For example, Restoran | Stok gives
    /// 1 + 128 = 129.
    /// </summary>
    Restoran = 1,
    HizliSatis = 2,
    QrMenu = 4,
    Boss = 8,
    Kurye = 16,
    Muhasebe = 32,
    Finans = 64,
    Stok = 128
}
