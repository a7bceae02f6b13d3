/*
 * Product option group holding UrunSecenek rows. Zorunlu, CokluSecim, EnAzSecim and EnCokSecim are
 * stored selection rules that this class does not check against each other.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class UrunSecenekGrubu : MellanexBaseEntity, ISiraliVarlik
{
    public Guid UrunId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public bool Zorunlu { get; set; }
    public bool CokluSecim { get; set; }

    public short EnAzSecim { get; set; }

    public short EnCokSecim { get; set; }

    public short Sira { get; set; }

    public virtual Urun? Urun { get; set; }
    public virtual ICollection<UrunSecenek> Secenekler { get; set; }
}
