/*
 * Carries one StokSayimSatiriRes row as plain properties, with quantity fields that may be absent.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokSayimSatiriRes : MellanexDto
{
    public Guid StokKalemId { get; set; }
    public string StokKalemAdi { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string? Barkod { get; set; }
    public int PaketIciAdet { get; set; }
    /// <summary>
    /// MevcutMiktar and KritikSeviye are nullable, so a row can omit them while still carrying the
    /// KritikSeviyedeMi and FarkGorunurMu flags.
    /// </summary>
    public decimal? MevcutMiktar { get; set; }
    public decimal? KritikSeviye { get; set; }
    public bool KritikSeviyedeMi { get; set; }
    public bool FarkGorunurMu { get; set; }
    public DateTime? SonSayimTarihi { get; set; }
}
