/*
 * Configures an OKC device: its name, terminal serial number and device type, an OkcAktarimi
 * transport with bridge address, device address and port, and serial port fields, the framing,
 * length mode and check enums, a default flag, a timeout held as int milliseconds and an active
 * flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OkcCihazRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string TerminalSeriNo { get; set; } = string.Empty;
    public OkcCihazTipi CihazTipi { get; set; }
    public OkcAktarimi Aktarim { get; set; }
    public string? KopruAdresi { get; set; }
    public string? CihazAdresi { get; set; }
    public int CihazPortu { get; set; }
    public string? SeriPortu { get; set; }
    public OkcCercevelemesi Cerceveleme { get; set; }
    public OkcUzunlukModu UzunlukModu { get; set; }
    public OkcSaglamasi Saglama { get; set; }
    public bool VarsayilanMi { get; set; }
    public int ZamanAsimiMs { get; set; }
    public bool Aktif { get; set; }
}
