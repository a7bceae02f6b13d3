/*
 * Transfer of Tutar on Tarih from a source to a target. Each side is either a Kasa or a Banka,
 * given by its nullable id, and the code that creates the record decides which one is filled.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class Virman : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }

    public Guid? KaynakKasaId { get; set; }
    public Guid? KaynakBankaId { get; set; }
    public Guid? HedefKasaId { get; set; }
    public Guid? HedefBankaId { get; set; }

    public string? Aciklama { get; set; }

    public virtual Kasa? KaynakKasa { get; set; }
    public virtual Banka? KaynakBanka { get; set; }
    public virtual Kasa? HedefKasa { get; set; }
    public virtual Banka? HedefBanka { get; set; }
}
