/*
 * Records a transfer of goods between branches. It holds the source and target branches and
 * depots, the sender and receiver, the dates, the status, and its lines.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir şubenin deposundan başka şubenin deposuna mal taşıma belgesi.
/// Gönderimde <see cref="StokTransferDurumu.Yolda"/> durumunda başlar.
/// </summary>
public class StokTransfer : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    /// <summary>
    /// SubeId is the sending branch and HedefSubeId is the receiving one.
    /// </summary>
    public Guid HedefSubeId { get; set; }
    public Guid KaynakDepoId { get; set; }
    public Guid HedefDepoId { get; set; }
    public Guid GonderenPersonelId { get; set; }
    /// <summary>
    /// These stay null until someone receives the transfer.
    /// </summary>
    public Guid? TeslimAlanPersonelId { get; set; }
    public DateTime GonderimTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }
    /// <summary>
    /// A new transfer starts in Yolda status.
    /// </summary>
    public StokTransferDurumu Durum { get; set; } = StokTransferDurumu.Yolda;

    public string? Aciklama { get; set; }
    /// <summary>İptal/yanlış teslim gerekçesi.</summary>
    public string? SonucNotu { get; set; }

    /// <summary>
    /// Only the target branch has a navigation property here. The source branch and both depots are
    /// referenced by id alone.
    /// </summary>
    public virtual Sube HedefSube { get; set; } = null!;
    public virtual Personel GonderenPersonel { get; set; } = null!;
    public virtual Personel? TeslimAlanPersonel { get; set; }
    public virtual ICollection<StokTransferSatiri> Satirlar { get; set; } = new List<StokTransferSatiri>();
}
