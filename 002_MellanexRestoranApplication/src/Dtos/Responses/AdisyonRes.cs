/*
 * Describes one adisyon in full: its number and kasa session, the main table with its salon plus
 * every linked table in Masalar, and the opening staff member. It also carries sales type, status,
 * guest count, the print and pending-kitchen flags, recorded totals, campaign, paid and remaining
 * amounts, customer details, and open and close dates. It only holds data; nothing here keeps the
 * totals consistent with each other.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AdisyonRes : MellanexDto
{
    public Guid Id { get; set; }
    public long AdisyonNo { get; set; }
    public Guid KasaOturumId { get; set; }
    /// <summary>
    /// MasaId is nullable, so an adisyon may have no main table. MasaNo and SalonAdi have no
    /// initializer and stay null unless they are filled.
    /// </summary>
    public Guid? MasaId { get; set; }
    public string MasaNo { get; set; }
    public string SalonAdi { get; set; }
    /// <summary>Adisyona bağlı tüm masalar.</summary>
    public IEnumerable<AdisyonMasaRes> Masalar { get; set; }
    public Guid AcanPersonelId { get; set; }
    public string AcanPersonelAdi { get; set; }
    public SatisTipi SatisTipi { get; set; }
    public AdisyonDurum Durum { get; set; }
    public short MisafirSayisi { get; set; }

    /// <summary>Bilgi fişi basıldı mı.</summary>
    public bool BilgiFisiBasildi { get; set; }

    /// <summary>Bu adisyonda mutfağa henüz gönderilmemiş kalem var mı.</summary>
    public bool BekleyenKalemVarMi { get; set; }

    /// <summary>Kayda geçirilmiş toplamlar.</summary>
    public decimal AraToplam { get; set; }
    public decimal IndirimTutari { get; set; }
    public decimal KdvTutari { get; set; }
    public decimal GenelToplam { get; set; }

    /// <summary>Adisyona uygulanan kampanya.</summary>
    public Guid? KampanyaId { get; set; }

    /// <summary>
    /// Name shown next to KampanyaId. Both are nullable, which allows an adisyon with no campaign.
    /// </summary>
    public string? KampanyaAdi { get; set; }

    public decimal OdenenTutar { get; set; }
    public decimal KalanTutar { get; set; }

    /// <summary>Alıcı bilgisi.</summary>
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }

    public string? Aciklama { get; set; }

    public DateTime AcilisTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
}
