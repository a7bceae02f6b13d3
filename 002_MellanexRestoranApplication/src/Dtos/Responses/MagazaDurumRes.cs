using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Bir platformdaki mağazanın anlık açık/kapalı durumu, canlı sorgudan.</summary>
public class MagazaDurumRes : MellanexDto
{
    public PazarYeriPlatform Platform { get; set; }

    /// <summary>
    /// Platformun döndürdüğü ham mağaza durumu anahtarı.
    /// </summary>
    public string? PlatformDurumu { get; set; }

    public bool OnayBekliyorMu { get; set; }

    /// <summary>
    /// Defaults to Bilinmiyor unless a status is assigned.
    /// </summary>
    public MagazaDurumu Durum { get; set; } = MagazaDurumu.Bilinmiyor;

    /// <summary>
    /// DesteklenirMi and UlasilamadiMi are reported separately from Durum.
    /// </summary>
    public bool DesteklenirMi { get; set; }
    public bool UlasilamadiMi { get; set; }

    public DateTime? AcilisTarihi { get; set; }
}
