using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Şube e-belge ayar kartı. API şifreleri bu DTO'ya yazılmaz — yalnızca maskelenmiş
/// göstergeler taşınır.
/// </summary>
public class EBelgeAyarRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public EBelgeSaglayici Saglayici { get; set; }

    /// <summary>Sadece-okunur maskeli gösterge.</summary>
    public string? ApiAnahtariMaskeli { get; set; }

    /// <summary>
    /// Masked like the API key; the password itself is never placed in this DTO.
    /// </summary>
    public string? ApiSifresiMaskeli { get; set; }
    /// <summary>
    /// When true, the settings point at the provider's test environment.
    /// </summary>
    public bool SandboxMi { get; set; }

    public string? GondericiVkn { get; set; }
    public string? GondericiUnvan { get; set; }
    public string? GondericiEtiket { get; set; }

    /// <summary>
    /// Each e-document type is switched on separately.
    /// </summary>
    public bool EFaturaAktif { get; set; }
    public bool EArsivAktif { get; set; }
    public bool EIrsaliyeAktif { get; set; }
}
