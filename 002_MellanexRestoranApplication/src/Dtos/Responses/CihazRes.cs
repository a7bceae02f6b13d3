using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Registered device card, tied to a branch and optionally to a zone.
/// </summary>
public class CihazRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public Guid SubeId { get; set; }

    // Navigasyon özellik (Sube.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? SubeAdi { get; set; }

    public string? KasaAdi { get; set; }

    /// <summary>
    /// Null when the device is not assigned to a zone; BolgeAdi then stays empty.
    /// </summary>
    public Guid? BolgeSalonId { get; set; }

    // Navigasyon özellik (BolgeSalon.Ad) tipik DTO'ya girmediği için düz alan
    // olarak dolduruluyor; handler Include ile yükler.
    public string? BolgeAdi { get; set; }

    public string? IpAdresi { get; set; }

    public CihazUygulamasi Uygulama { get; set; }

    /// <summary>
    /// Last time the device was seen, always set, unlike the nullable optional links.
    /// </summary>
    public DateTime SonGorulmeTarihi { get; set; }

    public string? AktifPersonelAdi { get; set; }

    public bool Aktif { get; set; }

    /// <summary>
    /// Device identity string; defaults to empty rather than null.
    /// </summary>
    public string CihazKimligi { get; set; } = string.Empty;

    public string Ad { get; set; } = string.Empty;
}
