/*
 * Two shapes for a report on one KasaOturumId. GunSonuRaporRes holds a KasaOturumDurum, the Acilis
 * and Kapanis data, counts, money totals split by kind, BeklenenKasaTutari and KasaFarki, plus
 * module and OdemeTipiOzetRes breakdowns. GunSonuModulOzetRes is one row of the RaporModulu
 * breakdown. All values are assigned by the producer; the classes compute nothing.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GunSonuRaporRes : MellanexDto
{
    public Guid KasaOturumId { get; set; }

    public KasaOturumDurum Durum { get; set; }

    public string? AcanPersonelAdi { get; set; }

    public string? KapatanPersonelAdi { get; set; }

    public DateTime AcilisTarihi { get; set; }

    /// <summary>
    /// Nullable, as are SayilanKapanisTutari and KasaFarki, so these three can be null together;
    /// readers must not assume a value.
    /// </summary>
    public DateTime? KapanisTarihi { get; set; }

    public decimal AcilisTutari { get; set; }

    public decimal? SayilanKapanisTutari { get; set; }

    public int AdisyonSayisi { get; set; }

    public int IptalAdisyonSayisi { get; set; }

    public decimal ToplamAraToplam { get; set; }

    public decimal ToplamIndirim { get; set; }

    public decimal IkramToplami { get; set; }

    public decimal ToplamKdv { get; set; }

    public decimal ToplamCiro { get; set; }

    public decimal NakitToplam { get; set; }

    public decimal NakitDisiToplam { get; set; }

    public decimal CariToplam { get; set; }

    public decimal CariTahsilatiNakit { get; set; }

    public decimal KasayaGirmeyenToplam { get; set; }

    /// <summary>
    /// Not calculated here from AcilisTutari, NakitToplam or the other totals; it holds whatever
    /// the producer assigned, and KasaFarki is likewise supplied rather than derived.
    /// </summary>
    public decimal BeklenenKasaTutari { get; set; }

    public decimal? KasaFarki { get; set; }

    /// <summary>
    /// Starts as an empty List that the producer can append GunSonuModulOzetRes rows to.
    /// </summary>
    public IList<GunSonuModulOzetRes> ModulOzetleri { get; set; } = new List<GunSonuModulOzetRes>();

    /// <summary>
    /// An IEnumerable defaulting to an empty array, so it is replaced as a whole rather than
    /// appended to.
    /// </summary>
    public IEnumerable<OdemeTipiOzetRes> OdemeTipiKirilimi { get; set; } = Array.Empty<OdemeTipiOzetRes>();
}

/// <summary>
/// One RaporModulu row whose count and money fields mirror the report totals at module level, each
/// set by the producer.
/// </summary>
public class GunSonuModulOzetRes : MellanexDto
{
    public RaporModulu Modul { get; set; }

    public int AdisyonSayisi { get; set; }

    public decimal AraToplam { get; set; }

    public decimal IndirimToplami { get; set; }

    public decimal IkramToplami { get; set; }

    public decimal KdvToplami { get; set; }

    public decimal NetCiro { get; set; }
}
