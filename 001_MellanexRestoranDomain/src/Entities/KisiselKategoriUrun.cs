/*
 * Places a product in a staff member's personal category.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kisisel kategorideki urun.
/// </summary>
public class KisiselKategoriUrun : MellanexBaseEntity
{
    public Guid KisiselKategoriId { get; set; }
    public Guid UrunId { get; set; }
    /// <summary>
    /// Sets the product's position in the category. The type does not require these values to be
    /// unique.
    /// </summary>
    public short Sira { get; set; }

    public virtual KisiselKategori KisiselKategori { get; set; } = default!;
    public virtual Urun Urun { get; set; } = default!;
}
