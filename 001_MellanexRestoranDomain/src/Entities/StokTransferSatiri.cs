using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Transfer fişinin satırı — kısmi teslimat için birikmiş
/// <see cref="TeslimAlinanMiktar"/> takip edilir.
/// </summary>
public class StokTransferSatiri : MellanexBaseEntity
{
    public Guid StokTransferId { get; set; }
    public Guid StokKalemId { get; set; }
    /// <summary>
    /// The quantity sent.
    /// </summary>
    public decimal Miktar { get; set; }
    /// <summary>Hedef depoda teslim alınan miktar.</summary>
    public decimal TeslimAlinanMiktar { get; set; }

    public virtual StokTransfer StokTransfer { get; set; } = null!;
    public virtual StokKalem StokKalem { get; set; } = null!;
}
