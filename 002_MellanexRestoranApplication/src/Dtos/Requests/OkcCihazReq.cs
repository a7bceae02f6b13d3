/*
 * Defaults give CihazTipi Gmp3, Aktarim Seri, Cerceveleme Seri, UzunlukModu SadeceGovde, Saglama
 * Crc16 and ZamanAsimiMs 60000, which is 60 seconds; KopruAdresi, CihazAdresi, SeriPortu and
 * TerminalSeriNo stay null, CihazPortu 0, VarsayilanMi false and Aktif true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class OkcCihazReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public OkcCihazTipi CihazTipi { get; set; } = OkcCihazTipi.Gmp3;
    public OkcAktarimi Aktarim { get; set; } = OkcAktarimi.Seri;
    public string? KopruAdresi { get; set; }
    public string? CihazAdresi { get; set; }
    public int CihazPortu { get; set; }
    public string? SeriPortu { get; set; }
    public OkcCercevelemesi Cerceveleme { get; set; } = OkcCercevelemesi.Seri;
    public OkcUzunlukModu UzunlukModu { get; set; } = OkcUzunlukModu.SadeceGovde;
    public OkcSaglamasi Saglama { get; set; } = OkcSaglamasi.Crc16;
    public int ZamanAsimiMs { get; set; } = 60000;
    public string? TerminalSeriNo { get; set; }
    public bool Aktif { get; set; } = true;
    public bool VarsayilanMi { get; set; }
}
