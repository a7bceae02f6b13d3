/*
 * Per-branch printer settings: connection through Adres and Port, character set defaulting to
 * Pc857, line width, optional header and footer text, and flags for default use and automatic
 * kitchen and payment slips.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class Yazici : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public YaziciKullanimYeri KullanimYeri { get; set; } = YaziciKullanimYeri.Kasa;
    public YaziciTip Tip { get; set; }
    public string Adres { get; set; } = string.Empty;
    public int Port { get; set; }
    public YaziciKarakterKumesi KarakterKumesi { get; set; } = YaziciKarakterKumesi.Pc857;
    /// <summary>
    /// No default is set, so a new instance has width 0 until it is configured.
    /// </summary>
    public short KarakterGenisligi { get; set; }
    public string? UstBilgi { get; set; }
    public string? AltBilgi { get; set; }
    public bool VarsayilanMi { get; set; }

    /// <summary>Mutfak fişinin otomatik yazdırılıp yazdırılmayacağı.</summary>
    public bool OtomatikMutfakFisi { get; set; }

    /// <summary>Bkz. <see cref="OtomatikMutfakFisi"/> — ödeme fişi için eşdeğeri.</summary>
    public bool OtomatikOdemeFisi { get; set; }
}
