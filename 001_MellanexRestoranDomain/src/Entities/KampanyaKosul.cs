/*
 * Stores one condition of a campaign as a condition type and its value.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kampanya kosulu.
/// </summary>
public class KampanyaKosul : MellanexBaseEntity
{
    public Guid KampanyaId { get; set; }
    /// <summary>
    /// The value is always stored as a string, so how it is read depends on Tip.
    /// </summary>
    public KampanyaKosulTipi Tip { get; set; }
    /// <summary>
    /// Kosulun degeri.
    /// </summary>
    public string Deger { get; set; } = string.Empty;

    public virtual Kampanya Kampanya { get; set; } = default!;
}
