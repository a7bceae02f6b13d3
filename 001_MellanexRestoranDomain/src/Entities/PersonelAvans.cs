/*
 * An advance paid to a staff member at a branch on a date, optionally drawn from a till, with its
 * amount, status and note.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class PersonelAvans : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    public Guid PersonelId { get; set; }

    public Guid? KasaId { get; set; }

    public DateTime Tarih { get; set; }

    public decimal Tutar { get; set; }

    /// <summary>
    /// Durum has no initializer, so a new advance takes the enum's zero value.
    /// </summary>
    public AvansDurumu Durum { get; set; }

    public string? Aciklama { get; set; }

    public virtual Personel? Personel { get; set; }
    public virtual Kasa? Kasa { get; set; }
}
