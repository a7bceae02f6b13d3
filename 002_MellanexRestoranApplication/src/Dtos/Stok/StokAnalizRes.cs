/*
 * Shapes the stock analysis screen. StokAnalizSorgusu carries optional inputs, and StokAnalizRes
 * returns the period, settings, totals, warning and ABC counts, and one StokAnalizSatiriRes per
 * stock item. SiparisOnerisiRes reuses this row type to group rows by supplier.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Stok;

/// <summary>Stok kalemi başına analiz ve öneri satırı — UI'da doğrudan listelenebilir düz DTO.</summary>
public class StokAnalizSatiriRes
{
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string? Barkod { get; set; }
    public Guid? TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    /// <summary>
    /// On-hand, in-transit, critical and maximum levels sit beside lead time, so a client can
    /// compare them with GuvenlikStogu, YenidenSiparisNoktasi and HedefStok.
    /// </summary>
    public decimal MevcutMiktar { get; set; }
    public decimal YoldakiMiktar { get; set; }
    public decimal KritikSeviye { get; set; }
    public decimal MaksimumSeviye { get; set; }
    public int TedarikSuresiGun { get; set; }
    public decimal BirimMaliyet { get; set; }
    public decimal StokDegeri { get; set; }
    public decimal GunlukTuketim { get; set; }
    public decimal EgilimliTuketim { get; set; }
    public decimal TuketimSapmasi { get; set; }
    public decimal ToplamTuketim { get; set; }
    public decimal FireMiktari { get; set; }
    /// <summary>
    /// KalanGun is a nullable decimal, so a row can report no remaining-days figure at all.
    /// </summary>
    public decimal? KalanGun { get; set; }
    public decimal GuvenlikStogu { get; set; }
    public decimal YenidenSiparisNoktasi { get; set; }
    public decimal HedefStok { get; set; }
    public decimal OnerilenMiktar { get; set; }
    public decimal OnerilenTutar { get; set; }
    public AbcSinifi AbcSinifi { get; set; }
    /// <summary>
    /// Starts as an empty list, so a row may carry zero, one or several warning types.
    /// </summary>
    public List<StokUyariTipi> Uyarilar { get; set; } = new();
    public bool PartiTakipli { get; set; }
    public DateTime? EnYakinSkt { get; set; }
    public DateTime? SonHareketTarihi { get; set; }
}

/// <summary>Stok analiz ekranı — özet kartları, uyarı sayıları, ABC dağılımı ve kalem satırları.</summary>
public class StokAnalizRes
{
    public int AnalizGunu { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public int HizmetSeviyesi { get; set; }
    public int GozdenGecirmeGunu { get; set; }
    public decimal ToplamStokDegeri { get; set; }
    public decimal ToplamOnerilenTutar { get; set; }
    /// <summary>
    /// Both dictionaries are keyed by enum value and start empty. UyariSayilari counts per
    /// StokUyariTipi, and AbcDagilimi counts per AbcSinifi.
    /// </summary>
    public Dictionary<StokUyariTipi, int> UyariSayilari { get; set; } = new();
    public Dictionary<AbcSinifi, int> AbcDagilimi { get; set; } = new();
    public List<StokAnalizSatiriRes> Satirlar { get; set; } = new();
}

/// <summary>Stok analizi sorgu parametreleri — boş bırakılanlar için varsayılanlar kullanılır.</summary>
public class StokAnalizSorgusu
{
    /// <summary>
    /// Every field is nullable, so an omitted value can be told apart from zero.
    /// </summary>
    public int? Gun { get; set; }
    public DateTime? BaslangicTarihi { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public int? HizmetSeviyesi { get; set; }
    public int? GozdenGecirmeGunu { get; set; }
}
