/*
 * Represents a report as a header, SayimRaporuRes, with a list of SayimRaporSatiriRes rows. Totals
 * and per-row figures are stored values that nothing in these classes recomputes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SayimRaporuRes : MellanexDto
{
    public Guid Id { get; set; }
    public StokSayimDurumu Durum { get; set; }
    public string? Ad { get; set; }
    public string? Aciklama { get; set; }
    public string? BaslatanAdi { get; set; }
    public string? KapatanAdi { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
    public int ToplamKalem { get; set; }
    public int SayilanKalem { get; set; }
    public int FarkliKalem { get; set; }
    public decimal EksikTutar { get; set; }
    public decimal FazlaTutar { get; set; }
    /// <summary>
    /// NetTutarEtkisi sits beside EksikTutar and FazlaTutar but is not derived from them here, so
    /// the producer must keep the three consistent.
    /// </summary>
    public decimal NetTutarEtkisi { get; set; }
    public List<SayimRaporSatiriRes> Satirlar { get; set; } = new();
}

public class SayimRaporSatiriRes : MellanexDto
{
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string? Barkod { get; set; }
    public decimal Beklenen { get; set; }
    /// <summary>
    /// Sayilan and Fark are nullable while Beklenen is not. A row can therefore carry an expected
    /// quantity with no count and no difference yet.
    /// </summary>
    public decimal? Sayilan { get; set; }
    public decimal? Fark { get; set; }
    public decimal BirimMaliyet { get; set; }
    public decimal TutarEtkisi { get; set; }
    /// <summary>
    /// Sayanlar is a single nullable string rather than a list.
    /// </summary>
    public string? Sayanlar { get; set; }
    public bool SayimSirasindaHareketVarMi { get; set; }
}
