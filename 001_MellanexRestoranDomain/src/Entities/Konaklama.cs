/*
 * Records one guest's stay in a room at a branch. It links the room, the guest, the staff member
 * and an optional source reservation, and holds the stay's status, entry time, amounts and its
 * movement records. New instances start with status Acik.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class Konaklama:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    /// <summary>
    /// Kaynak rezervasyon — rezervasyonsuz gelen misafirlerde boş.
    /// </summary>
    public Guid? RezervasyonId { get; set; }
    public Guid OdaId { get; set; }
    public Guid MisafirId { get; set; }

    /// <summary>
    /// Kaydı açan/kapatan personel.
    /// </summary>
    public Guid PersonelId { get; set; }

    public KonaklamaDurumu Durum { get; set; } = KonaklamaDurumu.Acik;

    public DateTime GirisZamani { get; set; }

    /// <summary>
    /// Kapanış zamanı — açık konaklamalarda boştur.
    /// </summary>
    public DateTime? CikisZamani { get; set; }

    public decimal ToplamTutar { get; set; }
    /// <summary>
    /// The paid amount is stored separately and is not derived from ToplamTutar or from the
    /// movements in this type.
    /// </summary>
    public decimal OdenenTutar { get; set; }
    public string? Notlar { get; set; }

    public virtual Rezervasyon? Rezervasyon { get; set; }
    public virtual Oda Oda { get; set; } = null!;
    public virtual Misafir Misafir { get; set; } = null!;
    /// <summary>
    /// Hareketler starts as null!, so it has no list until one is assigned or loaded, and adding to
    /// it on a freshly constructed instance throws NullReferenceException.
    /// </summary>
    public virtual ICollection<KonaklamaHareket> Hareketler { get; set; } = null!;
}
