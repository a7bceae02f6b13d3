/*
 * Holds a PazarYeriPlatform with nullable SaticiId, ApiAnahtari, ApiSifresi, MagazaId,
 * YetkiliEposta and WebhookGizliAnahtari strings, a SandboxMi flag and the Otomatik options, whose
 * two flags start false.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class PazarYeriAyarReq : MellanexDto
{
    public PazarYeriPlatform Platform { get; set; }
    public string? SaticiId { get; set; }
    public string? ApiAnahtari { get; set; }
    public string? ApiSifresi { get; set; }
    public string? MagazaId { get; set; }
    public string? YetkiliEposta { get; set; }
    public string? WebhookGizliAnahtari { get; set; }
    public bool SandboxMi { get; set; }
    public bool Aktif { get; set; } = true;
    public bool OtomatikKabulEtsinMi { get; set; }
    /// <summary>
    /// Both minute defaults come from PazarYeriSabitleri, so changing those constants changes what
    /// every newly built request holds when the caller omits these fields.
    /// </summary>
    public short OtomatikHazirlikSuresiDk { get; set; } = PazarYeriSabitleri.VarsayilanHazirlikSuresiDk;
    public bool OtomatikHazirYapsinMi { get; set; }
    public short OtomatikHazirDakika { get; set; } = PazarYeriSabitleri.VarsayilanOtomatikHazirDakika;
}
