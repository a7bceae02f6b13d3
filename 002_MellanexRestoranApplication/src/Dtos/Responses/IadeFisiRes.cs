using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>İade edilebilir bir satış fişinin üst bilgisi ve satırları.</summary>
public class IadeEdilebilirFisRes : MellanexDto
{
    /// <summary>
    /// These header fields point back to the original sale the refund would be taken from.
    /// </summary>
    public Guid AdisyonId { get; set; }
    public long AdisyonNo { get; set; }
    public string? FisKodu { get; set; }
    public DateTime SatisTarihi { get; set; }

    /// <summary>Satışın orijinal müşteri ödentisi toplamı.</summary>
    public decimal GenelToplam { get; set; }

    /// <summary>Bu fiş için daha önce oluşturulmuş iadelerin müşteri ödentisi toplamı.</summary>
    public decimal IadeEdilenToplam { get; set; }

    /// <summary>
    /// These fields are nullable, so a receipt can come back with no payment type or staff name
    /// filled in.
    /// </summary>
    public Guid? OdemeTipiId { get; set; }
    public string? OdemeTipiAdi { get; set; }
    public string? PersonelAdi { get; set; }

    /// <summary>
    /// OkcIslemNo and OkcOnayKodu are optional strings and stay null when the sale carries no such
    /// values.
    /// </summary>
    public string? OkcIslemNo { get; set; }

    public string? OkcOnayKodu { get; set; }

    /// <summary>
    /// Starts as an empty list, so a receipt with no lines serializes as an empty array rather than
    /// null.
    /// </summary>
    public IList<IadeEdilebilirSatirRes> Satirlar { get; set; } = new List<IadeEdilebilirSatirRes>();
}

/// <summary>İade listesindeki tek satır ve iade kalanı.</summary>
public class IadeEdilebilirSatirRes : MellanexDto
{
    public Guid AdisyonKalemId { get; set; }
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }

    /// <summary>
    /// Secenekler is a single nullable string here, while the kitchen queue uses a list of strings
    /// for its options.
    /// </summary>
    public string? Secenekler { get; set; }

    /// <summary>
    /// Miktar, IadeEdilenMiktar and KalanMiktar are all carried separately, and nothing on this
    /// type forces KalanMiktar to match the other two.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal IadeEdilenMiktar { get; set; }
    public decimal KalanMiktar { get; set; }
    public decimal BirimFiyat { get; set; }

    /// <summary>
    /// BirimIadeTutari is sent separately from BirimFiyat, so a client should not assume the two
    /// are equal.
    /// </summary>
    public decimal BirimIadeTutari { get; set; }
}
