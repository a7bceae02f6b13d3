/*
 * Links a campaign to one target, either a product or a category. Both targets are held as
 * optional ids.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kampanya hedefi — urun veya kategori.
/// </summary>
public class KampanyaHedef : MellanexBaseEntity
{
    public Guid KampanyaId { get; set; }
    public Guid? UrunId { get; set; }
    public Guid? KategoriId { get; set; }

    public virtual Kampanya Kampanya { get; set; } = default!;
}
