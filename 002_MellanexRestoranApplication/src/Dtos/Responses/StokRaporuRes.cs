/*
 * Assembles a report from scalar totals plus three lists of row types defined alongside it:
 * StokKritikSatiriRes, StokSayimFarkiRes and StokHareketOzetiRes. Each list starts empty, so a
 * report with no rows still has usable lists.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokRaporuRes : MellanexDto
{
    public decimal ToplamStokDegeri { get; set; }
    public int KalemSayisi { get; set; }
    /// <summary>
    /// KritikKalemSayisi is a separate count and is not tied to KritikKalemler.Count here.
    /// </summary>
    public int KritikKalemSayisi { get; set; }
    public int BekleyenTalepSayisi { get; set; }
    public int YoldakiTransferSayisi { get; set; }
    public List<StokKritikSatiriRes> KritikKalemler { get; set; } = new();
    public List<StokSayimFarkiRes> SayimFarklari { get; set; } = new();
    public List<StokHareketOzetiRes> HareketOzetleri { get; set; } = new();
}

public class StokKritikSatiriRes : MellanexDto
{
    public Guid StokKalemId { get; set; }
    public string StokKalemAdi { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public decimal MevcutMiktar { get; set; }
    public decimal KritikSeviye { get; set; }
    /// <summary>
    /// Eksik is stored rather than computed from KritikSeviye and MevcutMiktar in this class.
    /// </summary>
    public decimal Eksik { get; set; }
}

public class StokSayimFarkiRes : MellanexDto
{
    public Guid HareketId { get; set; }
    public Guid StokKalemId { get; set; }
    public string StokKalemAdi { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public decimal OncekiMiktar { get; set; }
    public decimal SayilanMiktar { get; set; }
    /// <summary>
    /// Fark and TutarEtkisi sit beside OncekiMiktar and SayilanMiktar, but no relation between them
    /// is enforced. StokSayimiDetayRes reuses this same row type.
    /// </summary>
    public decimal Fark { get; set; }
    public decimal TutarEtkisi { get; set; }
    public string? PersonelAdi { get; set; }
    public DateTime SayimTarihi { get; set; }
    public string? Aciklama { get; set; }
}

public class StokHareketOzetiRes : MellanexDto
{
    public StokHareketTipi HareketTipi { get; set; }
    public int HareketSayisi { get; set; }
    /// <summary>
    /// ToplamMiktar is a decimal, while HareketSayisi counts rows as an int.
    /// </summary>
    public decimal ToplamMiktar { get; set; }
}
