using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Stok kartındaki miktarın nasıl değiştiğinin (ve kimin yaptığının) kaydı.
/// Fire, sayım, giriş gibi hareketlerin izi burada tutulur.
/// </summary>
public class StokHareket : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid DepoId { get; set; }
    public Guid StokKalemId { get; set; }
    public Guid PersonelId { get; set; }
    /// <summary>
    /// The optional links to a supplier, order line, count, batch or check item show where the
    /// movement came from; most are null for any one movement.
    /// </summary>
    public Guid? TedarikciId { get; set; }
    /// <summary>Hareketin bağlı olduğu adisyon kalemi — yoksa boş.</summary>
    public Guid? AdisyonKalemId { get; set; }
    /// <summary>Hareketin türetildiği sayım — yoksa boş.</summary>
    public Guid? StokSayimiId { get; set; }
    /// <summary>Hareketin ait olduğu parti — yoksa boş.</summary>
    public Guid? StokPartiId { get; set; }
    /// <summary>Hareketin geldiği satın alma siparişi satırı — yoksa boş.</summary>
    public Guid? SatinAlmaSiparisSatiriId { get; set; }

    public StokHareketTipi HareketTipi { get; set; }
    public StokHareketKaynak Kaynak { get; set; }
    /// <summary>
    /// The difference between the after and before quantities should match this movement.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    /// <summary>Hareket uygulanmadan önceki miktar.</summary>
    public decimal OncekiMiktar { get; set; }
    /// <summary>Hareket uygulandıktan sonraki miktar.</summary>
    public decimal SonrakiMiktar { get; set; }
    public string? Aciklama { get; set; }

    public virtual Depo Depo { get; set; } = null!;
    public virtual StokKalem StokKalem { get; set; } = null!;
    public virtual Personel Personel { get; set; } = null!;
    public virtual Tedarikci? Tedarikci { get; set; }
    public virtual AdisyonKalem? AdisyonKalem { get; set; }
    public virtual StokSayimi? StokSayimi { get; set; }
}
