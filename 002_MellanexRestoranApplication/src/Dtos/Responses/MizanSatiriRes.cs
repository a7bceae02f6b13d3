using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Not a MellanexDto and has no Id; a trial balance row is keyed by its account code.
/// </summary>
public class MizanSatiriRes
{
    public string HesapKodu { get; set; } = string.Empty;
    public string? HesapAdi { get; set; }
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    /// <summary>
    /// Bakiye is carried separately from the two totals, so it is not recomputed on the client
    /// side.
    /// </summary>
    public decimal Bakiye { get; set; }
}
