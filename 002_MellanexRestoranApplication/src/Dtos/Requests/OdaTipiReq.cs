/*
 * Initializers set Kapasite to 2, YatakSayisi to 1 and Aktif to true; VarsayilanGecelikFiyat stays
 * 0, and Kod, RenkKodu and Aciklama stay null unless sent.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class OdaTipiReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public short Kapasite { get; set; } = 2;
    public short YatakSayisi { get; set; } = 1;
    public decimal VarsayilanGecelikFiyat { get; set; }
    public string? RenkKodu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
