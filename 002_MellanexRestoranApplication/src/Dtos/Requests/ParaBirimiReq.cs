/*
 * MellanexDto request in which both Kod and Ad default to empty strings, Simge may be null, and
 * Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class ParaBirimiReq : MellanexDto
{
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Simge { get; set; }
    public bool Aktif { get; set; } = true;
}
