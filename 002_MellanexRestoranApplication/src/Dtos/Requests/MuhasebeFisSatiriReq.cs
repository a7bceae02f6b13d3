/*
 * Standalone line request, not a MellanexDto, holding Borc and Alacak as separate decimals, both
 * zero unless set, plus a short Sira.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MuhasebeFisSatiriReq
{
    public short Sira { get; set; }
    public string HesapKodu { get; set; } = string.Empty;
    public decimal Borc { get; set; }
    public decimal Alacak { get; set; }
    public string? Aciklama { get; set; }
}
