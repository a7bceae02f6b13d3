namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Cari borç/alacak hareket yönü.
/// </summary>
public enum CariHareketTuru
{
    /// <summary>
    /// Cari borçlandırıldı.
    /// </summary>
    Borc = 1,

    /// <summary>
    /// Cari bakiyesi alındı (tahsilat).
    /// </summary>
    Tahsilat = 2
}
