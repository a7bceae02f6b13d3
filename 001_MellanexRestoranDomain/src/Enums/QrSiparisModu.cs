namespace Mellanex.Restoran.Domain.Enums;

/// <summary>Salon QR siparisinin hangi kapilardan gececegi (sube ayari → sube masa profili).</summary>
public enum QrSiparisModu
{
    /// <summary>
    /// Starts at 1, so zero is not a valid QR ordering mode.
    /// </summary>
    SadeceMenu = 1,
    GarsonOnayi = 2,
    KonumDogrulamasi = 3,
    GarsonVeyaKonum = 4,
    KonumVeGarson = 5
}
