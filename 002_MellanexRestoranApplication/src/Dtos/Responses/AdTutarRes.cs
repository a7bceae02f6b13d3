using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Raporlarda ad + tutar çifti (özet kartları için).</summary>
public class AdTutarRes : MellanexDto
{
    /// <summary>
    /// Label and amount for a report summary card.
    /// </summary>
    public string Ad { get; set; } = string.Empty;
    public decimal Tutar { get; set; }
}
