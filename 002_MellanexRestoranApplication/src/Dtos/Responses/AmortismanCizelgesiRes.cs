/*
 * Models a fixed asset's depreciation schedule. The header gives purchase cost, rate, accumulated
 * depreciation and current book value, and Satirlar holds one AmortismanSatiriRes per year.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Each row holds a Yil with that period's amount, the running accumulated total and the remaining
/// DefterDegeri.
/// </summary>
public class AmortismanSatiriRes : MellanexDto
{
    public int Yil { get; set; }
    public decimal DonemAmortismani { get; set; }
    public decimal BirikmisAmortisman { get; set; }
    public decimal DefterDegeri { get; set; }
}

/// <summary>Bir demirbaşın yıllara göre amortisman çizelgesi.</summary>
public class AmortismanCizelgesiRes : MellanexDto
{
    public Guid DemirbasId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public decimal AlisBedeli { get; set; }
    public decimal AmortismanOrani { get; set; }
    public decimal BirikmisAmortisman { get; set; }
    public decimal GuncelDefterDegeri { get; set; }
    public List<AmortismanSatiriRes> Satirlar { get; set; } = new();
}
