/*
 * Settings request where SandboxMi defaults to true, so a body that omits it still has the flag
 * set, and the three Aktif flags default to false.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Şube e-belge (e-Fatura) ayarı.</summary>
public class EBelgeAyarReq : MellanexDto
{
    public EBelgeSaglayici Saglayici { get; set; }
    public bool SandboxMi { get; set; } = true;
    /// <summary>
    /// ApiAnahtari and ApiSifresi are nullable strings with no default value.
    /// </summary>
    public string? ApiAnahtari { get; set; }
    public string? ApiSifresi { get; set; }
    public string? GondericiVkn { get; set; }
    public string? GondericiUnvan { get; set; }
    public string? GondericiEtiket { get; set; }
    public bool EFaturaAktif { get; set; }
    public bool EArsivAktif { get; set; }
    public bool EIrsaliyeAktif { get; set; }
}
