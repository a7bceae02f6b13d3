using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Forced close of a purchase order, with a required reason string.
/// </summary>
public class SatinAlmaKapatReq : MellanexDto
{
    /// <summary>Zorla kapatma gerekçesi (ör. "Ödeme alındı").</summary>
    public string Neden { get; set; } = string.Empty;
}
