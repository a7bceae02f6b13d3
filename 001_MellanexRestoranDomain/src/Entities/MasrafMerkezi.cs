/*
 * A cost center with a required name, an optional code and a description, and no branch link of
 * its own.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;
/// <summary>
/// Giderlerin izlendiği masraf merkezi.
/// </summary>
public class MasrafMerkezi:MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    
    public string? Kod { get; set; }
    public string? Aciklama { get; set; }
}
