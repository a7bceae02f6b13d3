/*
 * Represents a unit of measure with a name, an optional abbreviation and an active flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OlcuBirimiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kisaltma { get; set; }
    public bool Aktif { get; set; }
}
