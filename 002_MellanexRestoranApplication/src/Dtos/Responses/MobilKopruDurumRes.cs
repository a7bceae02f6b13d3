/*
 * Reports the status of a mobile bridge link: the server address, whether it is registered and
 * under which business and branch slugs, whether the Boss and Kurye endpoints are open and at
 * which addresses, the licence end and last connection times. A separate group repeats
 * registration, address and last connection for Mudur.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MobilKopruDurumRes : MellanexDto
{
    public string SunucuAdresi { get; set; } = string.Empty;
    public bool KayitliMi { get; set; }
    public string? IsletmeSlug { get; set; }
    public string? SubeSlug { get; set; }
    public bool BossAcikMi { get; set; }
    public bool KuryeAcikMi { get; set; }
    public DateTime? LisansBitisTarihi { get; set; }
    public DateTime? SonBaglantiTarihi { get; set; }
    public string? BossAdresi { get; set; }
    public string? KuryeAdresi { get; set; }

    public bool MudurKayitliMi { get; set; }
    public string? MudurAdresi { get; set; }
    public DateTime? MudurSonBaglantiTarihi { get; set; }
}
