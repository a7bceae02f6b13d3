using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir ürünün bu şubenin QR menüsündeki ayarı — fiyat gizleme ve sıra.
/// </summary>
public class QrMenuUrunu : MellanexBaseEntity, ISubeliVarlik, ISiraliVarlik
{
    /// <summary>
    /// This record is per branch and per product, so the same product can be hidden or ordered
    /// differently in each branch.
    /// </summary>
    public Guid SubeId { get; set; }
    public Guid UrunId { get; set; }

    /// <summary>Ürünün fiyatı menüde gösterilmez.</summary>
    public bool FiyatGizli { get; set; }
    /// <summary>
    /// The display order within the menu; a short is enough here.
    /// </summary>
    public short Sira { get; set; }

    public virtual Urun Urun { get; set; } = null!;
    public virtual Sube Sube { get; set; } = null!;
}
