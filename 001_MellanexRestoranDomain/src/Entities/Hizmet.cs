/*
 * Describes a service that can be sold, with a name, an optional code, a price, a VAT rate and a
 * note.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Hizmet.
/// </summary>
public class Hizmet : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public decimal Fiyat { get; set; }
    public decimal KdvOrani { get; set; }
    public string? Aciklama { get; set; }
}
