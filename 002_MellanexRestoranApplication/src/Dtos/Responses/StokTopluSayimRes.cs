/*
 * Response shape for a bulk stock count: the SayimId, row totals, two nullable difference figures,
 * a visibility flag and a list of StokHareketRes rows.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokTopluSayimRes : MellanexDto {
    public Guid SayimId { get; set; }
    public int ToplamSatir { get; set; }
    public int? FarkliSatir { get; set; }
    public decimal? ToplamFark { get; set; }
    public bool FarkGorunurMu { get; set; }
    public List<StokHareketRes> Hareketler { get; set; } = [];
}
