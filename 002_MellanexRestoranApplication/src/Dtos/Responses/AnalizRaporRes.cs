using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Net ciro analiz raporunun tek bir dönem+kırılım dilimi.</summary>
public class AnalizSatiriRes
{
    /// <summary>Dilimin sıralama anahtarı.</summary>
    public string Anahtar { get; set; } = string.Empty;

    /// <summary>Dilimin ana etiketi.</summary>
    public string Etiket { get; set; } = string.Empty;

    /// <summary>İkincil etiket; bazı kırılımlarda null.</summary>
    public string? AltEtiket { get; set; }

    /// <summary>Dilimin detay tarihi; bazı kırılımlarda null.</summary>
    public string? DetayTarihi { get; set; }

    /// <summary>
    /// Number of bills, guests and product units in this slice.
    /// </summary>
    public int AdisyonSayisi { get; set; }
    public int MisafirSayisi { get; set; }
    public decimal UrunAdedi { get; set; }

    /// <summary>
    /// Net revenue of the slice; CiroPayi is its share of the total.
    /// </summary>
    public decimal NetCiro { get; set; }

    /// <summary>KDV hariç ciro.</summary>
    public decimal KdvHaricCiro { get; set; }

    /// <summary>
    /// Discount and complimentary totals in this slice.
    /// </summary>
    public decimal IndirimToplami { get; set; }
    public decimal IkramToplami { get; set; }
    /// <summary>
    /// Number of cancelled bills in this slice.
    /// </summary>
    public int IptalAdisyonSayisi { get; set; }
    /// <summary>
    /// Average per bill and per guest in this slice.
    /// </summary>
    public decimal OrtalamaAdisyonTutari { get; set; }
    public decimal KisiBasiOrtalama { get; set; }

    /// <summary>Toplam ciroya göre pay oranı (0–1).</summary>
    public decimal CiroPayi { get; set; }

    /// <summary>Aynı dilimin bir önceki dönemdeki NetCiro'su.</summary>
    public decimal OncekiNetCiro { get; set; }

    /// <summary>Önceki döneme göre değişim; karşılaştırma yoksa null.</summary>
    public decimal? DegisimYuzdesi { get; set; }
}

/// <summary>Net ciro analiz raporunun çıktı modeli — özet toplamlar ve dilim satırları.</summary>
public class AnalizRaporRes
{
    /// <summary>
    /// Date range of the report.
    /// </summary>
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    /// <summary>
    /// Module and breakdown the slices are grouped by.
    /// </summary>
    public RaporModulu Modul { get; set; }
    public RaporKirilimi Kirilim { get; set; }

    /// <summary>
    /// Number of days in the range and number of slice rows returned.
    /// </summary>
    public int GunSayisi { get; set; }
    public int SatirSayisi { get; set; }

    /// <summary>Dönemdeki toplam adisyon sayısı.</summary>
    public int ToplamAdisyon { get; set; }

    /// <summary>
    /// Guests and product units across the whole range.
    /// </summary>
    public int ToplamMisafir { get; set; }
    public decimal ToplamUrunAdedi { get; set; }

    /// <summary>Dönemin toplam net cirosu; günlük anlamı için
    /// <see cref="GunlukOrtalamaCiro"/>.</summary>
    public decimal ToplamNetCiro { get; set; }

    /// <summary>KDV hariç toplam ciro.</summary>
    public decimal ToplamKdvHaric { get; set; }

    /// <summary>
    /// Discount and complimentary totals across the range.
    /// </summary>
    public decimal ToplamIndirim { get; set; }
    public decimal ToplamIkram { get; set; }

    /// <summary>
    /// Average revenue across the slices.
    /// </summary>
    public decimal KumeOrtalamaCiro { get; set; }

    /// <summary>
    /// Average bill count across the slices.
    /// </summary>
    public decimal KumeOrtalamaAdisyon { get; set; }

    /// <summary>Toplam ciro / gün.</summary>
    public decimal GunlukOrtalamaCiro { get; set; }

    /// <summary>
    /// Average per bill and per guest across the range.
    /// </summary>
    public decimal OrtalamaAdisyonTutari { get; set; }
    public decimal KisiBasiOrtalama { get; set; }

    /// <summary>Bir önceki aynı uzunluklu aralık için toplam ciro.</summary>
    public decimal OncekiToplamNetCiro { get; set; }

    /// <summary>Karşılaştırma verisi yoksa false — istemci bu durumda satırlardaki DegisimYuzdesi'ni göstermemeli.</summary>
    public bool KarsilastirmaVarMi { get; set; }

    /// <summary>
    /// Slice rows of the report.
    /// </summary>
    public List<AnalizSatiriRes> Satirlar { get; set; } = new();
}
