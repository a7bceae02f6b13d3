using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir ödemenin hangi <see cref="AdisyonKalem"/> satırını ne kadar karşıladığını tutan kalem.
/// </summary>
public class OdemeKalem: MellanexBaseEntity
{
    public Guid OdemeId { get; set; }
    public Guid AdisyonKalemId { get; set; }
    /// <summary>
    /// Miktar is the quantity covered and Tutar is the money covered. For example, 2 of 3 units at
    /// 10 each gives 20.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal Tutar { get; set; }
    public virtual Odeme? Odeme { get; set; }
    public virtual AdisyonKalem? AdisyonKalem { get; set; }
}
