/*
 * Response comparing the MevcutSurum string with an optional SonSurum, plus update flags, a
 * SurumYukseltmeTuru, a nullable release date and download details.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SurumDurumRes : MellanexDto
{
    public string MevcutSurum { get; set; } = string.Empty;
    public string? SonSurum { get; set; }
    public string? Notlar { get; set; }
    public bool ZorunluMu { get; set; }
    public bool GuncellemeVarMi { get; set; }
    public SurumYukseltmeTuru YukseltmeTuru { get; set; }
    public bool UcretliYukseltmeMi { get; set; }
    public DateTime? YayinTarihi { get; set; }
    /// <summary>
    /// Held as a long, so sizes above int's 2,147,483,647 fit.
    /// </summary>
    public long DosyaBoyutu { get; set; }
    public string? IndirmeAdresi { get; set; }
    public string? DosyaHash { get; set; }
}
