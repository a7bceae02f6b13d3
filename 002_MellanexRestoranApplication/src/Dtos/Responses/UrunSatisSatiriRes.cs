/*
 * A report response and its row type share this file. UrunSatisRaporRes holds the date range, a
 * RaporModulu, header totals and a list of UrunSatisSatiriRes. Each row carries one product's
 * code, names, SatisBirimi, quantity and amount totals, OrtalamaBirimFiyat, FisSayisi,
 * IptalMiktari, IkramMiktari and CiroPayi.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Fiş tipine göre filtrelenmiş satış rapor response'u (Adisyon/Perakende/Teslimat).</summary>
public class UrunSatisRaporRes : MellanexDto
{
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public RaporModulu Modul { get; set; }
    public int UrunCesidi { get; set; }
    public decimal ToplamMiktar { get; set; }
    public decimal ToplamTutar { get; set; }
    public int FisSayisi { get; set; }
    public List<UrunSatisSatiriRes> Satirlar { get; set; } = [];
}

public class UrunSatisSatiriRes : MellanexDto
{
    public Guid UrunId { get; set; }
    public string UrunKodu { get; set; } = string.Empty;
    public string UrunAdi { get; set; } = string.Empty;
    public string? KategoriAdi { get; set; }
    public SatisBirimi SatisBirimi { get; set; }
    public decimal ToplamMiktar { get; set; }
    public decimal ToplamTutar { get; set; }
    /// <summary>
    /// OrtalamaBirimFiyat and CiroPayi are stored values, and the class does not derive them from
    /// ToplamTutar.
    /// </summary>
    public decimal OrtalamaBirimFiyat { get; set; }
    public int FisSayisi { get; set; }
    public decimal IptalMiktari { get; set; }
    public decimal IkramMiktari { get; set; }
    public decimal CiroPayi { get; set; }
}
