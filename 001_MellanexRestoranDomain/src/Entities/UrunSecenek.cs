/*
 * One option inside a UrunSecenekGrubu, with EkFiyat added to the price and Sira setting its
 * order.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class UrunSecenek : MellanexBaseEntity, ISiraliVarlik
{
    public Guid GrupId { get; set; }

    public string Ad { get; set; } = string.Empty;
    public decimal EkFiyat { get; set; }
    public short Sira { get; set; }

    public virtual UrunSecenekGrubu? Grup { get; set; }
}
