/*
 * One component used by a production order: Miktar of the stock item StokKalemId, linked to the
 * order through UretimEmriId.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class UretimBilesen : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid UretimEmriId { get; set; }
    /// <summary>Yarı-mamul reçete kalemi.</summary>
    public Guid StokKalemId { get; set; }
    public decimal Miktar { get; set; }

    public virtual UretimEmri? UretimEmri { get; set; }
    public virtual StokKalem? StokKalem { get; set; }
}
