/*
 * A named brand with an optional description, which Model rows reference through MarkaId.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class Marka:MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
}
