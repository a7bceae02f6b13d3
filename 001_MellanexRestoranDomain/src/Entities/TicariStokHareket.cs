using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Ticari (Depo) modülünün kendi stok hareket kaydı.
/// </summary>
public class TicariStokHareket : MellanexBaseEntity, ISubeliVarlik
{
    /// <summary>
    /// Stock movement scoped to one branch and one warehouse.
    /// </summary>
    public Guid SubeId { get; set; }
    public Guid DepoId { get; set; }
    public Guid UrunId { get; set; }

    /// <summary>Hareketi oluşturan ticari belge; belgeden bağımsız hareketlerde null.</summary>
    public Guid? BelgeId { get; set; }

    /// <summary>
    /// The movement type decides the direction of Miktar, which is stored as given.
    /// </summary>
    public StokHareketTipi HareketTipi { get; set; }
    public decimal Miktar { get; set; }
    /// <summary>
    /// Unit cost at movement time, kept so later price changes do not alter past valuations.
    /// </summary>
    public decimal BirimFiyat { get; set; }
    public DateTime Tarih { get; set; }
    public Guid PersonelId { get; set; }
    public string? Aciklama { get; set; }

    public virtual Urun? Urun { get; set; }
    public virtual Depo? Depo { get; set; }
}
