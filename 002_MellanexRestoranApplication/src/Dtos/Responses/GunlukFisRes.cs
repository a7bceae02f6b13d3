/*
 * Three nested shapes. GunlukFisRes is one adisyon with header fields, totals, a Kalemler list and
 * an Odemeler list; GunlukFisKalemRes is one Kalemler row, and GunlukFisOdemeRes is one Odemeler
 * row. GunlukSatisRaporRes carries GunlukFisRes objects in its Fisler list. Totals are stored
 * values rather than sums of the child rows, so they stay as the producer set them.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GunlukFisKalemRes : MellanexDto
{
    public string? UrunAdi { get; set; }

    public string? KategoriAdi { get; set; }

    public decimal Miktar { get; set; }

    public decimal BirimFiyat { get; set; }

    public decimal SecenekEkFiyat { get; set; }

    /// <summary>
    /// Set by the producer. Nothing here multiplies Miktar by BirimFiyat or adds SecenekEkFiyat, so
    /// changing those fields leaves SatirToplam as it was.
    /// </summary>
    public decimal SatirToplam { get; set; }

    public KalemDurum Durum { get; set; }

    /// <summary>
    /// A single nullable string rather than a list, so any options arrive already joined into one
    /// text.
    /// </summary>
    public string? Secenekler { get; set; }

    public string? MutfakNotu { get; set; }

    public string? IptalIkramNedeni { get; set; }
}

public class GunlukFisOdemeRes : MellanexDto
{
    public string? OdemeTipiAdi { get; set; }

    public string? CariAdi { get; set; }

    /// <summary>
    /// Independent of the nullable CariAdi; nothing here keeps the two consistent.
    /// </summary>
    public bool CariMi { get; set; }

    public decimal Tutar { get; set; }
}

public class GunlukFisRes : MellanexDto
{
    public Guid AdisyonId { get; set; }

    /// <summary>
    /// A long here, while AdisyonNo in CariHareketRes is nullable.
    /// </summary>
    public long AdisyonNo { get; set; }

    public Guid SubeId { get; set; }

    public string? SubeAdi { get; set; }

    public SatisTipi SatisTipi { get; set; }

    public AdisyonDurum Durum { get; set; }

    public bool IadeMi { get; set; }

    public bool CariyeYazildiMi { get; set; }

    public string? MasaAdi { get; set; }

    public string? PersonelAdi { get; set; }

    public string? MusteriAdi { get; set; }

    public short MisafirSayisi { get; set; }

    public DateTime AcilisTarihi { get; set; }

    /// <summary>
    /// Nullable and stays null when unset, unlike AcilisTarihi, which always holds a value.
    /// </summary>
    public DateTime? KapanisTarihi { get; set; }

    public decimal AraToplam { get; set; }

    public decimal IndirimTutari { get; set; }

    public decimal KdvTutari { get; set; }

    public decimal GenelToplam { get; set; }

    /// <summary>
    /// Both child lists start empty, so an adisyon with no Kalemler or Odemeler still yields
    /// non-null lists.
    /// </summary>
    public IList<GunlukFisKalemRes> Kalemler { get; set; } = new List<GunlukFisKalemRes>();

    public IList<GunlukFisOdemeRes> Odemeler { get; set; } = new List<GunlukFisOdemeRes>();
}
