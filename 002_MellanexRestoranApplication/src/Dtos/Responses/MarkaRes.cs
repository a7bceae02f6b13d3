/*
 * Holds one brand record with a Guid key, a name that starts empty, an optional description and an
 * Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MarkaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
