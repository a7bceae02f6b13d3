using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Satın alma siparişinin bir satırı. Sipariş edilen miktar değişmez; teslimatta
/// kabul edilen miktar <see cref="TeslimAlinanMiktar"/> alanında tutulur.
/// </summary>
public class SatinAlmaSiparisSatiri : MellanexBaseEntity
{
    public Guid SatinAlmaSiparisiId { get; set; }
    public Guid StokKalemId { get; set; }
    /// <summary>
    /// The ordered quantity. It stays fixed, and deliveries go into the received fields.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }

    /// <summary>Teslim alınan toplam miktar.</summary>
    public decimal TeslimAlinanMiktar { get; set; }
    /// <summary>Teslim alınan kısmın tutarı.</summary>
    public decimal TeslimAlinanTutar { get; set; }

    public virtual SatinAlmaSiparisi SatinAlmaSiparisi { get; set; } = null!;
    public virtual StokKalem StokKalem { get; set; } = null!;
}
