/*
 * Header of a trade document that stores its type, status, currency, rate and totals, and owns its
 * lines through Kalemler, which point back by BelgeId. The totals are stored values, not derived
 * from the lines here. KaynakBelgeId links to the document this one was produced from and is null
 * otherwise.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Cari hareket üreten ticari belge; türü BelgeTuru alanında tutulur. KaynakBelgeId ile belgenin
/// hangi belgeden üretildiği takip edilir.
/// </summary>
public class TicariBelge : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }

    public BelgeTuru BelgeTuru { get; set; }
    public string BelgeNo { get; set; } = string.Empty;
    public BelgeDurumu Durum { get; set; } = BelgeDurumu.Taslak;

    public Guid CariId { get; set; }
    public Guid PersonelId { get; set; }
    public Guid? KaynakBelgeId { get; set; }

    public DateTime Tarih { get; set; }
    public DateTime? VadeTarihi { get; set; }

    /// <summary>
    /// Defaults are TRY at rate 1, so a new document is in local currency unless both are set.
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";
    public decimal Kur { get; set; } = 1m;

    public decimal AraToplam { get; set; }
    public decimal IskontoToplam { get; set; }
    public decimal KdvToplam { get; set; }
    public decimal GenelToplam { get; set; }

    public bool KapaliMi { get; set; }

    public string? Aciklama { get; set; }
    public string? TaramaPdf { get; set; }

    public virtual Cari? Cari { get; set; }
    public virtual Personel? Personel { get; set; }

    public virtual ICollection<TicariBelgeKalem> Kalemler { get; set; } = new List<TicariBelgeKalem>();
}
