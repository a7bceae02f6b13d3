/*
 * Response counterpart of ParaBirimiReq that adds a Guid Id through IMellanexIdDto; Aktif has no
 * initialiser here, so it starts false.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class ParaBirimiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Simge { get; set; }
    public bool Aktif { get; set; }
}
