using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class PazarYeriKabulReq : MellanexDto
{
    /// <summary>Tahmini hazırlık süresi, dakika. Gelmediyse 30 kullanılır.</summary>
    public short HazirlikSuresiDk { get; set; } = 30;
}
