using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Caller id cihazi (modem veya ag uzerinden alici). Ag uzerinden alici icin
/// <see cref="CihazAdresi"/> ve <see cref="AgPortu"/> kullanilir.
/// </summary>
public class AramaCihazi : MellanexBaseEntity
{
    /// <summary>
    /// Name shown for the caller-ID device.
    /// </summary>
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// A new device defaults to the USB modem type until another type is chosen.
    /// </summary>
    public AramaCihaziTipi Tip { get; set; } = AramaCihaziTipi.UsbModem;
    /// <summary>
    /// Ag uzerinden alici cihazin port numarasi.
    /// </summary>
    public int AgPortu { get; set; }
    /// <summary>
    /// Null for a modem; used together with AgPortu for a network receiver.
    /// </summary>
    public string? CihazAdresi { get; set; }
    public string? HatNumarasi { get; set; }
}
