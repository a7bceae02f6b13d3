using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// AdisyonMasa — bir adisyonun bagli oldugu masalar (masa birlestirme); bkz. <see cref="Adisyon.Masalar"/>.
/// </summary>
public class AdisyonMasa : MellanexBaseEntity
{
    /// <summary>
    /// One row per table joined to the order when tables are merged.
    /// </summary>
    public Guid AdisyonId { get; set; }
    public Guid MasaId { get; set; }
    /// <summary>
    /// Adisyonun ana masasi mi?
    /// </summary>
    public bool AnaMasaMi { get; set; }
    /// <summary>
    /// Only one row per order should have AnaMasaMi set, matching Adisyon.MasaId.
    /// </summary>
    public virtual Adisyon Adisyon { get; set; } = default!;
    public virtual Masa Masa { get; set; } = default!;
}
