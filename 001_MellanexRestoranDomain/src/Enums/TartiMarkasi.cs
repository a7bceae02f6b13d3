namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Tarti firmwaresinin markasi — hangi fiyat/agirlik barkod kuralini kullanacagini belirler.
/// </summary>
public enum TartiMarkasi
{
    /// <summary>
    /// Tanimsiz is 1, not 0, so a default value is not Tanimsiz.
    /// </summary>
    Tanimsiz = 1,
    Digi = 2,
    Desis = 3,
    Escale = 4,
    Aclas = 5
}
