using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// KDS istasyonu.
/// </summary>
public class KdsIstasyon : MellanexBaseEntity, ISubeliVarlik, ISiraliVarlik
{
    /// <summary>
    /// Kitchen station scoped to a branch and ordered by Sira.
    /// </summary>
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Istasyonun siralamadaki yeri.
    /// </summary>
    public short Sira { get; set; }
    /// <summary>
    /// Istasyonun ekrani var mi?
    /// </summary>
    public bool EkranVarMi { get; set; }
    /// <summary>
    /// Optional printer used by the station.
    /// </summary>
    public Guid? YaziciId { get; set; }

    /// <summary>
    /// Null when the station has no printer.
    /// </summary>
    public virtual Yazici? Yazici { get; set; }
    /// <summary>
    /// Products routed to this station.
    /// </summary>
    public virtual ICollection<Urun> Urunler { get; set; } = default!;
}
