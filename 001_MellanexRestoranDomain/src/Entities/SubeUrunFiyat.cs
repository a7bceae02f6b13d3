using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir ürünün belirli bir şubedeki fiyatı — ürün genel kataloğu (<see cref="Urun"/>)
/// her şubede aynı kalır, yalnızca bu satırdaki fiyat şubeye göre değişir.
/// </summary>
public class SubeUrunFiyat : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid UrunId { get; set; }
    /// <summary>
    /// The price in this branch, used instead of any shared price; one row per branch and product.
    /// </summary>
    public decimal Fiyat { get; set; }

    public virtual Sube Sube { get; set; } = null!;
    public virtual Urun Urun { get; set; } = null!;
}
