/*
 * A table in a salon of a branch, with its seating capacity and the fields of one reservation kept
 * on the table itself.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// İşletmenin bir salon içindeki masası
/// </summary>
public class Masa : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid SalonId { get; set; }
    /// <summary>
    /// MasaNo is a text label and Numara is a separate short number, and this type keeps the two
    /// independent.
    /// </summary>
    public string MasaNo { get; set; } = string.Empty;
    public short Numara { get; set; }
    /// <summary>
    /// Bu masaya kaç kişi oturulabilir.
    /// </summary>
    public short Kapasite { get; set; }
    /// <summary>
    /// RezerveMi and the Rezerve* fields below hold one reservation directly on the table, separate
    /// from MasaRezervasyon rows.
    /// </summary>
    public bool RezerveMi { get; set; }
    public string? RezerveNotu { get; set; }
    public DateTime? RezerveSaati { get; set; }
    public string? RezerveMusteri { get; set; }
    public int? RezerveBosDakika { get; set; }
    public virtual Salon? Salon { get; set; }
}
