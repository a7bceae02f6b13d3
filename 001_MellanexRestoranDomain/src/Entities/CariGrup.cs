/*
 * Holds a named group of current accounts with an optional code and description.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Cari grup.
/// </summary>
public class CariGrup : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public string? Aciklama { get; set; }
}
