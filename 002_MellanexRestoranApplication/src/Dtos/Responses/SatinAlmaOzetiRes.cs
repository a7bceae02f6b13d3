/*
 * Holds summary counts as ints and two decimal totals. Each value is whatever the producer sets,
 * since nothing is computed here.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SatinAlmaOzetiRes : MellanexDto
{
    public int AcikSiparis { get; set; }
    public int GecikenSiparis { get; set; }
    public int KismenTeslim { get; set; }
    public int TaslakSiparis { get; set; }
    public decimal AcikTutar { get; set; }
    public decimal BekleyenTutar { get; set; }
}
