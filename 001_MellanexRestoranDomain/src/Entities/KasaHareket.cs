/*
 * Records a movement in the till account of one branch, with a kind, date, amount and document
 * number. The movement can be tied to a current account. BankaHareket has the same shape.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// <see cref="Kasa"/> hesabindaki hareket.
/// </summary>
public class KasaHareket : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid KasaId { get; set; }
    /// <summary>
    /// Hareketin ilgili oldugu cari.
    /// </summary>
    public Guid? CariId { get; set; }
    /// <summary>
    /// Sets the kind of movement. The amount is kept separately in Tutar.
    /// </summary>
    public KasaHareketTuru Tur { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }

    public virtual Kasa Kasa { get; set; } = default!;
    public virtual Cari? Cari { get; set; }
}
