/*
 * Holds one UrunId with nullable UrunAdi and KategoriAdi and two decimals, ToplamMiktar and
 * ToplamTutar; nothing here computes them.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Ürün bazında agregat satış özeti.</summary>
public class UrunSatisOzetRes : MellanexDto
{
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public string? KategoriAdi { get; set; }
    public decimal ToplamMiktar { get; set; }
    public decimal ToplamTutar { get; set; }
}
