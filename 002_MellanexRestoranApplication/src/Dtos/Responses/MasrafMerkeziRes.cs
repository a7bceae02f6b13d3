/*
 * Represents a cost centre record with an Id, an optional code, a name that defaults to an empty
 * string, an optional description and an active flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MasrafMerkeziRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string? Kod { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
