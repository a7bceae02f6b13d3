namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Avansın kapatma durumu.
/// </summary>
public enum AvansDurumu
{
    /// <summary>
    /// Avans verildi, henüz mahsup edilmedi.
    /// </summary>
    Verildi = 1,

    /// <summary>
    /// Avans mahsup edildi.
    /// </summary>
    MahsupEdildi = 2,
}
