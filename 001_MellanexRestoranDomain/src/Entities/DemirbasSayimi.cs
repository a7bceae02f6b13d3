/*
 * Records the result of one count of a fixed asset in a branch on a given date, linked to Demirbas
 * through DemirbasId.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Demirbas sayim kaydi.
/// </summary>
public class DemirbasSayimi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid DemirbasId { get; set; }
    public DateTime Tarih { get; set; }
    /// <summary>
    /// A count starts as Mevcut unless another state is set.
    /// </summary>
    public DemirbasSayimDurumu Durum { get; set; } = DemirbasSayimDurumu.Mevcut;
    public string? Aciklama { get; set; }

    public virtual Demirbas Demirbas { get; set; } = default!;
}
