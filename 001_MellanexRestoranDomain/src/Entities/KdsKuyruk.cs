using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// KDS sirasi — adisyon kaleminin istasyondaki hazirlik durumu (<see cref="KdsDurum"/>).
/// </summary>
public class KdsKuyruk : MellanexBaseEntity
{
    /// <summary>
    /// Queue entry for one order line at one station.
    /// </summary>
    public Guid AdisyonKalemId { get; set; }
    public Guid IstasyonId { get; set; }
    /// <summary>
    /// The preparing staff member stays null until someone takes the item.
    /// </summary>
    public Guid? HazirlayanPersonelId { get; set; }
    /// <summary>
    /// Current preparation status of the item.
    /// </summary>
    public KdsDurum Durum { get; set; }
    /// <summary>
    /// Siradaki oncelik.
    /// </summary>
    public short Oncelik { get; set; }
    /// <summary>
    /// Entry time is always set; each later stage time is null until reached.
    /// </summary>
    public DateTime KuyrugaGirisTarihi { get; set; }
    /// <summary>
    /// Each timestamp is filled as the item moves to that stage.
    /// </summary>
    public DateTime? HazirlamayaBaslamaTarihi { get; set; }
    public DateTime? HazirTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }

    /// <summary>
    /// Her kaydetmede +1 -- bkz. <c>Adisyon.Versiyon</c>.
    /// </summary>
    public int Versiyon { get; set; }

    /// <summary>
    /// Required links to the order line and the station.
    /// </summary>
    public virtual AdisyonKalem AdisyonKalem { get; set; } = default!;
    public virtual KdsIstasyon Istasyon { get; set; } = default!;
    /// <summary>
    /// Null until someone prepares the item.
    /// </summary>
    public virtual Personel? HazirlayanPersonel { get; set; }
}
