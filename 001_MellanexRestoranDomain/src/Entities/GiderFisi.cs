/*
 * Records an expense slip for one branch under a required expense type. The slip can be charged to
 * a cost centre and linked to a current account, and it holds a date, amount, VAT rate and payment
 * type.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Gider fisi.
/// </summary>
public class GiderFisi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// This link to GiderTuru is required. The cost centre and the current account are optional.
    /// </summary>
    public Guid GiderTuruId { get; set; }
    /// <summary>
    /// Giderin yazildigi masraf merkezi (<see cref="MasrafMerkezi"/>).
    /// </summary>
    public Guid? MasrafMerkeziId { get; set; }
    /// <summary>
    /// Giderin ilgili oldugu cari.
    /// </summary>
    public Guid? CariId { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public decimal KdvOrani { get; set; }
    public GiderOdemeTipi OdemeTipi { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }

    /// <summary>
    /// GiderTuru is non-nullable. MasrafMerkezi and Cari are nullable to match their optional keys.
    /// </summary>
    public virtual GiderTuru GiderTuru { get; set; } = default!;
    public virtual MasrafMerkezi? MasrafMerkezi { get; set; }
    public virtual Cari? Cari { get; set; }
}
