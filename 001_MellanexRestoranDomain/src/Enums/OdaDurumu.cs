namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Odanın fiziksel/operasyonel durumu.
/// </summary>
public enum OdaDurumu
{
    /// <summary>
    /// Boş ve satışa hazır.
    /// </summary>
    Bos = 1,

    /// <summary>
    /// Aktif konaklama kaydına atanmış.
    /// </summary>
    Dolu = 2,

    /// <summary>
    /// Boş, temizliği bekliyor.
    /// </summary>
    Temizlenecek = 3,

    /// <summary>
    /// Arıza/bakım.
    /// </summary>
    Ariza = 4,

    /// <summary>
    /// Elle bloke.
    /// </summary>
    Bloke = 5
}
