namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so zero names no delivery source.
/// </summary>
public enum TeslimatKaynagi
{
    Adisyon = 1,
    PazarYeri = 2,
    QrSiparis = 3   // Salon QR siparisi
}
