namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Arama cihazının türü.
/// </summary>
public enum AramaCihaziTipi
{
    /// <summary>USB telefon (COM).</summary>
    UsbModem = 1,

    /// <summary>TCP/IP ağ cihazı.</summary>
    AgCihazi = 2
}
