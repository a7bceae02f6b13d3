using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// One line item on a bill.
/// </summary>
public class AdisyonKalemRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid AdisyonId { get; set; }
    public Guid UrunId { get; set; }
    public string UrunAdi { get; set; }
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
    /// <summary>
    /// Extra amount from the chosen options, on top of the unit price.
    /// </summary>
    public decimal SecenekEkFiyat { get; set; }
    public decimal KdvOrani { get; set; }
    /// <summary>
    /// Line total as recorded for this item.
    /// </summary>
    public decimal SatirToplam { get; set; }

    /// <summary>Kalemin iş akışındaki durumu.</summary>
    public KalemDurum Durum { get; set; }

    /// <summary>İptal/ikram nedeni.</summary>
    public string? IptalIkramNedeni { get; set; }

    /// <summary>Kalemin mutfağa iletilen notu.</summary>
    public string? MutfakNotu { get; set; }

    /// <summary>Kalem mutfağa gönderildi mi.</summary>
    public bool MutfagaGonderildi { get; set; }

    /// <summary>Kalemin ödenmiş miktarı — kısmi ödemelerde birikir.</summary>
    public decimal OdenenMiktar { get; set; }

    /// <summary>True ise kalem tamamen ödenmiş sayılır.</summary>
    public bool OdendiMi { get; set; }

    /// <summary>Bir sonraki hesap alma'da tahsil edilecek pay.</summary>
    public decimal OdenecekPay { get; set; }

    /// <summary>Kalemin birim adet bedeli.</summary>
    public decimal BirimPay { get; set; }

    public Guid EkleyenPersonelId { get; set; }
    /// <summary>
    /// Staff member who added the line.
    /// </summary>
    public string EkleyenPersonelAdi { get; set; }

    /// <summary>Kalemin mutfak ekranındaki durumu; mutfağa gönderilmemişse null.</summary>
    public KdsDurum? KdsDurum { get; set; }

    public DateTime EklenmeTarihi { get; set; }
    /// <summary>
    /// Options chosen for this line item.
    /// </summary>
    public IEnumerable<AdisyonKalemSecenekRes> Secenekler { get; set; }
}
