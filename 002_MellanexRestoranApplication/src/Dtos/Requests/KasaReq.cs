/*
 * Carries Ad, a DovizKodu defaulting to "TRY", an AcilisBakiyesi of 0 unless set, optional Sorumlu
 * and Aciklama, and Aktif true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KasaReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string DovizKodu { get; set; } = "TRY";
    public decimal AcilisBakiyesi { get; set; }
    public string? Sorumlu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
