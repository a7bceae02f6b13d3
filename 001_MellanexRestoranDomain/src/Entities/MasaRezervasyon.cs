/*
 * Holds a table booking for a given time. The customer is either a linked Cari through CariId or a
 * free-text name and phone, and all three are optional.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;
/// <summary>
/// Bir masanın belirli bir tarihte bir müşteri adına ayrılması
/// </summary>
public class MasaRezervasyon:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid MasaId { get; set; }
    public Guid? CariId { get; set; }
    public string? MusteriAdi { get; set; }

    public string? Telefon { get; set; }

    public DateTime RezervasyonSaati { get; set; }
    public int? BeklemeDakika { get; set; }
    public string? Not { get; set; }
    /// <summary>
    /// Durum has no initializer, so a new reservation takes the enum's zero value.
    /// </summary>
    public MasaRezervasyonDurumu Durum { get; set; }
    public Guid? PersonelId { get; set; }
    public virtual Masa? Masa { get; set; }
    public virtual Cari? Cari { get; set; }
    /// <summary>
    /// A new reservation counts one person unless another party size is set.
    /// </summary>
    public short KisiSayisi { get; set; } = 1;
}
