/*
 * Summarises one RaporModulu over a date range. It holds scalar totals plus two breakdown
 * sequences, and OrtalamaAdisyonTutari is stored rather than computed.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SatisOzetiRes : MellanexDto
{
    public RaporModulu Modul { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public int AdisyonSayisi { get; set; }
    public decimal ToplamCiro { get; set; }
    public decimal OrtalamaAdisyonTutari { get; set; }
    /// <summary>
    /// Both breakdowns default to Array.Empty, a shared zero-length array, so they enumerate as
    /// empty until replaced.
    /// </summary>
    public IEnumerable<OdemeTipiOzetRes> OdemeTipiKirilimi { get; set; } = Array.Empty<OdemeTipiOzetRes>();
    public IEnumerable<UrunSatisOzetRes> UrunKirilimi { get; set; } = Array.Empty<UrunSatisOzetRes>();
}
