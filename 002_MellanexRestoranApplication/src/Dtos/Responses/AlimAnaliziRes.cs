using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Alım hareketi satırı — ham liste; Hareketler sekmesi bunu filtreli basar.</summary>
public class AlimHareketiRes : MellanexDto
{
    /// <summary>
    /// One purchase movement row for the movements tab.
    /// </summary>
    public Guid Id { get; set; }
    public DateTime Tarih { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public StokBirim Birim { get; set; }
    public string? TedarikciAdi { get; set; }
    public string? SiparisNo { get; set; }
    public string? PartiNo { get; set; }
    /// <summary>
    /// Quantity bought, its unit price and the line total.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    public decimal Tutar { get; set; }
    /// <summary>Sipariş kaleminde planlanan birim fiyat — sipariş dışı alımda null.</summary>
    public decimal? SiparisFiyati { get; set; }
    public string? PersonelAdi { get; set; }
}

/// <summary>Stok kalemi başına alım özeti — fiyat trendi ve değişim.</summary>
public class AlimKalemiRes : MellanexDto
{
    /// <summary>
    /// Purchase summary for one stock item over the period.
    /// </summary>
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public decimal ToplamMiktar { get; set; }
    public decimal ToplamTutar { get; set; }
    /// <summary>
    /// Average, lowest and highest unit price paid in the period.
    /// </summary>
    public decimal OrtalamaFiyat { get; set; }
    public decimal EnDusukFiyat { get; set; }
    public decimal EnYuksekFiyat { get; set; }
    /// <summary>Dönemdeki ilk alımın fiyatı.</summary>
    public decimal IlkFiyat { get; set; }
    /// <summary>Dönemdeki son alımın fiyatı.</summary>
    public decimal SonFiyat { get; set; }
    /// <summary>İlk alıma göre son fiyat değişimi yüzdesi — tek alımda null.</summary>
    public decimal? DegisimYuzdesi { get; set; }
    /// <summary>
    /// Number of purchases and of distinct suppliers for this item.
    /// </summary>
    public int AlimSayisi { get; set; }
    public int TedarikciSayisi { get; set; }
    public string? SonTedarikciAdi { get; set; }
    /// <summary>
    /// Date of the latest purchase of this item in the period.
    /// </summary>
    public DateTime SonAlimTarihi { get; set; }
}

/// <summary>Tedarikçi başına alım özeti — sipariş gerçekleşme ve zamanlılık kırılımı.</summary>
public class AlimTedarikcisiRes : MellanexDto
{
    /// <summary>
    /// Null groups purchases made without a supplier.
    /// </summary>
    public Guid? TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    /// <summary>
    /// Number of purchases and their total amount from this supplier.
    /// </summary>
    public int AlimSayisi { get; set; }
    public decimal ToplamTutar { get; set; }
    /// <summary>Dönemde bu tedarikçiden açılan sipariş sayısı.</summary>
    public int SiparisSayisi { get; set; }
    /// <summary>Tam teslim alınmış (Tamamlandı durumlu) sipariş sayısı.</summary>
    public int TamamlananSiparis { get; set; }
    /// <summary>Planlanan teslim tarihi geçmiş ama teslim alınmamış sipariş sayısı.</summary>
    public int GecikenSiparis { get; set; }
    /// <summary>Sipariş miktarı ile teslim alınan arasındaki toplam eksik teslim bedeli.</summary>
    public decimal EksikTeslimTutari { get; set; }
    /// <summary>Teslim tarihi girilmiş siparişlerde, planlanan tarihten önce/zamanında gelen oranı (0–1) — hiç yoksa null.</summary>
    public decimal? ZamanindaTeslimOrani { get; set; }
}

/// <summary>Alım Analizi ekranı — özet kartları + tüm liste sekmelerinin verisi (toplu fetch, istemci sıralar/filtreler).</summary>
public class AlimAnaliziRes : MellanexDto
{
    /// <summary>
    /// Summary totals for the whole period.
    /// </summary>
    public decimal ToplamTutar { get; set; }
    public int AlimSayisi { get; set; }
    public int KalemSayisi { get; set; }
    /// <summary>
    /// Number of distinct suppliers in the period.
    /// </summary>
    public int TedarikciSayisi { get; set; }
    /// <summary>Dönemde son fiyatı önceki alıma göre artan kalem sayısı.</summary>
    public int FiyatiArtanKalem { get; set; }
    /// <summary>Toplamın yüzde kaçı siparişe bağlı alım.</summary>
    public decimal SipariseBagliOran { get; set; }
    /// <summary>
    /// Item, supplier and movement lists; the client sorts and filters them.
    /// </summary>
    public List<AlimKalemiRes> Kalemler { get; set; } = new();
    public List<AlimTedarikcisiRes> Tedarikciler { get; set; } = new();
    public List<AlimHareketiRes> Hareketler { get; set; } = new();
}
