/*
 * MellanexDto request; Ad defaults to empty, Aciklama may be null, and Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MarkaReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
