/*
 * One recipe line: Miktar of stock item StokKalemId, in unit Birim, used by the product UrunId.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class UrunRecete : MellanexBaseEntity
{
    public Guid UrunId { get; set; }
    public Guid StokKalemId { get; set; }
    public decimal Miktar { get; set; }
    public StokBirim Birim { get; set; }

    public virtual Urun? Urun { get; set; }
    public virtual StokKalem? StokKalem { get; set; }
}
