/*
 * One line of a stock request: which stock item is asked for, how much, and how much was supplied.
 */
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

public class StokTalepSatiri : MellanexBaseEntity
{
    public Guid StokTalebiId { get; set; }
    public Guid StokKalemId { get; set; }
    public decimal IstenenMiktar { get; set; }
    /// <summary>Karşılanan miktar.</summary>
    public decimal KarsilananMiktar { get; set; }
    public string? Not { get; set; }

    public virtual StokTalebi StokTalebi { get; set; } = null!;
    public virtual StokKalem StokKalem { get; set; } = null!;
}
