/*
 * Report for one Tarih and RaporModulu, holding counts, money totals, an OrtalamaFisTutari, and
 * four lists. The lists hold OdemeTipiOzetRes, GunlukKanalOzetRes, UrunSatisOzetRes and full
 * GunlukFisRes rows, and GunlukKanalOzetRes groups FisSayisi and Tutar by SatisTipi.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class GunlukSatisRaporRes : MellanexDto
{
    public DateTime Tarih { get; set; }

    public RaporModulu Modul { get; set; }

    public int FisSayisi { get; set; }

    public int IptalFisSayisi { get; set; }

    public int IadeFisSayisi { get; set; }

    public int MisafirSayisi { get; set; }

    public decimal AraToplam { get; set; }

    public decimal IndirimToplami { get; set; }

    public decimal IkramToplami { get; set; }

    public decimal IadeToplami { get; set; }

    public decimal KdvToplami { get; set; }

    public decimal NetCiro { get; set; }

    /// <summary>
    /// Stored, not computed here. If it is derived from NetCiro and FisSayisi, a FisSayisi of 0
    /// would make decimal division throw DivideByZeroException.
    /// </summary>
    public decimal OrtalamaFisTutari { get; set; }

    /// <summary>
    /// All four lists start empty, so an empty report still returns non-null collections.
    /// </summary>
    public IList<OdemeTipiOzetRes> OdemeKirilimi { get; set; } = new List<OdemeTipiOzetRes>();

    public IList<GunlukKanalOzetRes> KanalKirilimi { get; set; } = new List<GunlukKanalOzetRes>();

    public IList<UrunSatisOzetRes> UrunKirilimi { get; set; } = new List<UrunSatisOzetRes>();

    public IList<GunlukFisRes> Fisler { get; set; } = new List<GunlukFisRes>();
}

public class GunlukKanalOzetRes : MellanexDto
{
    public SatisTipi SatisTipi { get; set; }

    public int FisSayisi { get; set; }

    public decimal Tutar { get; set; }
}
