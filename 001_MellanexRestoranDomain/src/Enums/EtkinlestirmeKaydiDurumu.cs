namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Etkinleştirme sunucusunda bir kayıttan okunan durum.
/// </summary>
public enum EtkinlestirmeKaydiDurumu
{
    /// <summary>
    /// Zero-based, and the numbers match the first two values of EtkinlestirmeSonucu.
    /// </summary>
    Etkin = 0,
    BaskaKurulumda = 1
}
