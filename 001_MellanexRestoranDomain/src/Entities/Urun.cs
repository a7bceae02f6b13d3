/*
 * Sellable product in one category. A null SubeId makes it shared by all branches. Option groups,
 * recipe lines and combo parts hang off it as collections, with UrunSecenekGrubu and UrunRecete
 * pointing back through UrunId. Price, VAT rate, sale unit and several display flags are plain
 * stored values with defaults only for unit, kitchen display and module.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class Urun : MellanexBaseEntity, ISiraliVarlik, IOpsiyonelSubeliVarlik
{
    /// <summary>null = tüm şubeler ortak, dolu = şubeye özel.</summary>
    public Guid? SubeId { get; set; }

    public Guid KategoriId { get; set; }
    public List<Alerjen> Alerjenler { get; set; } = new();

    public string UrunKodu { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Barkod { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// Photo bytes are stored on the entity itself; FotoSadeceQrMenude limits where they are shown.
    /// </summary>
    public byte[]? Foto { get; set; }

    /// <summary>true = fotoğraf yalnız QR menüde gösterilir.</summary>
    public bool FotoSadeceQrMenude { get; set; }
    public string? RenkKodu { get; set; }
    public decimal Fiyat { get; set; }
    public decimal KdvOrani { get; set; }
    /// <summary>
    /// Preparation time in minutes, held as a short.
    /// </summary>
    public short HazirlikSuresiDk { get; set; }
    public string? TartiPlu { get; set; }
    public SatisBirimi SatisBirimi { get; set; } = SatisBirimi.Adet;
    public bool StokTakipli { get; set; }
    public bool KomboMu { get; set; }
    /// <summary>true = bu ürün satıldığında menü önerisi gösterilsin.</summary>
    public bool MenuOnerisiGoster { get; set; }
    public bool MutfaktaGosterilsin { get; set; } = true;
    public UrunModulu Modul { get; set; } = UrunModulu.Restoran;

    /// <summary>Ürünün mutfak istasyonu; null ise atanmamış.</summary>
    public Guid? KdsIstasyonId { get; set; }

    /// <summary>null = hiçbir seçenek şablonu atanmamış.</summary>
    public Guid? SecenekSablonId { get; set; }

    public short Sira { get; set; }
    public int? Kalori { get; set; }

    public virtual UrunKategori? Kategori { get; set; }
    public virtual KdsIstasyon? KdsIstasyon { get; set; }
    /// <summary>
    /// These three collections have no initializer, so they are null on a new instance until they
    /// are set or loaded.
    /// </summary>
    public virtual ICollection<UrunSecenekGrubu> SecenekGruplari { get; set; }
    public virtual ICollection<UrunRecete> ReceteKalemleri { get; set; }
    public virtual ICollection<KomboBilesen> KomboBilesenleri { get; set; }
}
