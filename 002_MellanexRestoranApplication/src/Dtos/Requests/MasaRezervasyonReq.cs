/*
 * A RezerveMi flag, false by default, with optional Not, Saat, Musteri and BosDakika that are null
 * until set.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Masaya rezervasyon koyma / kaldırma isteği.</summary>
public class MasaRezervasyonReq : MellanexDto
{
    public bool RezerveMi { get; set; }
    public string? Not { get; set; }
    public DateTime? Saat { get; set; }
    public string? Musteri { get; set; }
    public int? BosDakika { get; set; }
}
