using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// AdisyonKalemSecenek — adisyon kalemindeki secim satiri.
/// </summary>
public class AdisyonKalemSecenek : MellanexBaseEntity
{
    /// <summary>
    /// One row per option chosen on an order line.
    /// </summary>
    public Guid AdisyonKalemId { get; set; }
    public Guid UrunSecenekId { get; set; }
    /// <summary>
    /// Siparis anindaki ek fiyat.
    /// </summary>
    public decimal EkFiyat { get; set; }

    /// <summary>
    /// EkFiyat is a copy, so later price changes to the option do not alter past orders.
    /// </summary>
    public virtual AdisyonKalem AdisyonKalem { get; set; } = default!;
    public virtual UrunSecenek UrunSecenek { get; set; } = default!;
}
