/*
 * MellanexDto request keyed to a brand by MarkaId, which is Guid.Empty unless set; Kod and
 * Aciklama are optional, and Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class ModelReq : MellanexDto
{
    public Guid MarkaId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
