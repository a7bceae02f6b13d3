using System.Text.Json.Serialization;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Stok;

/// <summary>
/// Tek bir parti kaydı — SKT takip ekranında her parti için satır.
/// </summary>
public class StokPartiRes
{
    public Guid Id { get; set; }
    public string PartiNo { get; set; } = string.Empty;
    /// <summary>SKT'si olmayan partilerde null döner.</summary>
    public DateTime? SonKullanmaTarihi { get; set; }
    public decimal GirisMiktari { get; set; }
    public decimal KalanMiktar { get; set; }
    public decimal BirimMaliyet { get; set; }
    public DateTime GirisTarihi { get; set; }
    public StokKonumu Konum { get; set; }
    public string? RafKodu { get; set; }
    /// <summary>
    /// Days left until expiry; null when the batch has no expiry date.
    /// </summary>
    public int? KalanGun { get; set; }
    public SktSeviyesi Seviye { get; set; }
    /// <summary>
    /// Used only on the server to set the level, so it is left out of the JSON.
    /// </summary>
    [JsonIgnore]
    public int UyariGunu { get; set; }
}

/// <summary>Stok kalemine göre gruplanmış SKT kayıtları (UI için düz satır listesi).</summary>
public class SktKaydiRes
{
    /// <summary>
    /// One row per batch, so the same stock item can appear on several rows.
    /// </summary>
    public Guid PartiId { get; set; }
    public Guid StokKalemId { get; set; }
    public string StokKalemAdi { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string PartiNo { get; set; } = string.Empty;
    public DateTime? SonKullanmaTarihi { get; set; }
    public int? KalanGun { get; set; }
    public SktSeviyesi Seviye { get; set; }
    public StokKonumu Konum { get; set; }
    public string? RafKodu { get; set; }
    /// <summary>
    /// Quantity of this batch, in the item's unit.
    /// </summary>
    public decimal PartiMiktari { get; set; }
}

/// <summary>SKT takip ekranı özet + liste yanıtı.</summary>
public class SktTakibiRes
{
    /// <summary>
    /// Counts of batches per expiry level and location for the summary cards.
    /// </summary>
    public int Gecti { get; set; }
    public int Kritik { get; set; }
    public int Yaklasiyor { get; set; }
    public int Karantinada { get; set; }
    public int Rafta { get; set; }
    public List<SktKaydiRes> Kayitlar { get; set; } = new();
}
