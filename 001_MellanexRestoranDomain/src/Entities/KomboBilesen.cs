/*
 * Links a combo product to one of its component products. Both ids refer to Urun.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kombo bileseni.
/// </summary>
public class KomboBilesen : MellanexBaseEntity
{
    public Guid KomboUrunId { get; set; }
    public Guid BilesenUrunId { get; set; }
    /// <summary>
    /// The quantity defaults to 1. It is a decimal, so fractional quantities can be stored.
    /// </summary>
    public decimal Adet { get; set; } = 1m;

    public virtual Urun KomboUrun { get; set; } = default!;
    public virtual Urun BilesenUrun { get; set; } = default!;
}
