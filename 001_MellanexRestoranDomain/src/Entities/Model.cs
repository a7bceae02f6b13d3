/*
 * A model belonging to a brand through MarkaId, with a name, optional code and description, and an
 * optional Marka navigation.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class Model:MellanexBaseEntity
{
    /// <summary>
    /// Hangi markaya ait olduğu.
    /// </summary>
    public Guid MarkaId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public string? Aciklama { get; set; }
    public virtual Marka? Marka { get; set; }
}
