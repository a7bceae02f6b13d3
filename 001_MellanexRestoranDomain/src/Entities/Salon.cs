/*
 * Represents a named, coded and ordered hall within a branch.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class Salon : MellanexBaseEntity, ISubeliVarlik, ISiraliVarlik
{
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Kod { get; set; } = string.Empty;
    public short Sira { get; set; }

    /// <summary>
    /// Declared non-null but set to null!, so the collection stays null until it is assigned.
    /// </summary>
    public virtual ICollection<Masa> Masalar { get; set; } = null!;
}
