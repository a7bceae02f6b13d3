/*
 * Records an income slip for one branch with a title, date, amount, VAT rate and payment type. The
 * slip can be tied to a current account and to the till it was booked into.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Gelir fisi.
/// </summary>
public class GelirFisi : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// Gelirin ilgili oldugu cari.
    /// </summary>
    public Guid? CariId { get; set; }
    /// <summary>
    /// Gelirin islendigi kasa.
    /// </summary>
    public Guid? KasaId { get; set; }
    public string Baslik { get; set; } = string.Empty;
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    /// <summary>
    /// The VAT rate is stored on each slip next to the amount. The entity computes no tax.
    /// </summary>
    public decimal KdvOrani { get; set; }
    public GelirOdemeTipi OdemeTipi { get; set; }
    public string? BelgeNo { get; set; }
    public string? Aciklama { get; set; }

    /// <summary>
    /// Both navigations are nullable because their keys, CariId and KasaId, are optional.
    /// </summary>
    public virtual Cari? Cari { get; set; }
    public virtual Kasa? Kasa { get; set; }
}
