namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Kasa yazılımının santrale nasıl bağlandığını ayırt eder.
/// </summary>
public enum AramaBaglantiTipi
{
    /// <summary>TCP/IP santral.</summary>
    IpSantral = 0,

    /// <summary>Bilgisayarda COM portu olarak görünen USB modem.</summary>
    UsbModem = 1
}
