/*
 * One line of a TicariBelge, linked by BelgeId. A line without UrunId is a free line named by
 * HizmetAdi.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class TicariBelgeKalem : MellanexBaseEntity
{
    public Guid BelgeId { get; set; }
    /// <summary>Serbest metin satır olabilir (UrunId boş veya hizmet/indirim satırı).</summary>
    public Guid? UrunId { get; set; }
    /// <summary>Serbest hizmet satırlarının adı.</summary>
    public string? HizmetAdi { get; set; }

    public short Sira { get; set; }
    public decimal Miktar { get; set; }
    public StokBirim Birim { get; set; } = StokBirim.Adet;

    public decimal BirimFiyat { get; set; }
    /// <summary>
    /// SatirToplam is stored, not computed here from Miktar, BirimFiyat and IskontoYuzde.
    /// </summary>
    public decimal IskontoYuzde { get; set; }
    public decimal KdvOrani { get; set; }
    public decimal SatirToplam { get; set; }

    public virtual TicariBelge? Belge { get; set; }
    public virtual Urun? Urun { get; set; }
}
