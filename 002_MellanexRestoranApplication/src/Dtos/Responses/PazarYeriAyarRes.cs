/*
 * Holds one marketplace platform's settings: seller and store ids, contact e-mail, last sync time,
 * sandbox flag, and automatic accept and ready options with their timing values.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class PazarYeriAyarRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public PazarYeriPlatform Platform { get; set; }
    public string? SaticiId { get; set; }
    /// <summary>
    /// Only a masked form of the API key is carried; the type has no field for the full key.
    /// </summary>
    public string? ApiAnahtariMaskeli { get; set; }
    public string? MagazaId { get; set; }
    public string? YetkiliEposta { get; set; }
    public DateTime? SonSenkronTarihi { get; set; }
    public bool SandboxMi { get; set; }
    public bool OtomatikKabulEtsinMi { get; set; }
    public bool OtomatikHazirYapsinMi { get; set; }
    /// <summary>
    /// These two timing fields start from PazarYeriSabitleri defaults rather than zero when an
    /// instance is created, so an unset value still carries the constant.
    /// </summary>
    public short OtomatikHazirlikSuresiDk { get; set; } = PazarYeriSabitleri.VarsayilanHazirlikSuresiDk;
    public short OtomatikHazirDakika { get; set; } = PazarYeriSabitleri.VarsayilanOtomatikHazirDakika;
    public bool Aktif { get; set; }
}
