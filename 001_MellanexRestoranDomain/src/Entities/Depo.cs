/*
 * Describes a warehouse of one branch with a name, an optional code, an address and notes.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Depo.
/// </summary>
public class Depo : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Marks whether this warehouse is the central one.
    /// </summary>
    public bool MerkezMi { get; set; }
    public string? Kod { get; set; }
    public string? Adres { get; set; }
    public string? Aciklama { get; set; }
}
