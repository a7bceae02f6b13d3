using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Kur bilgisi.
/// </summary>
public class KurRes
{
    /// <summary>
    /// This type does not derive from MellanexDto.
    /// </summary>
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public decimal Alis { get; set; }
    public decimal Satis { get; set; }
    public DateTime Tarih { get; set; }
    public DateTime CekilmeZamani { get; set; }
    /// <summary>
    /// Defaults to "TCMB" when no other source is assigned.
    /// </summary>
    public string Kaynak { get; set; } = "TCMB";
}
