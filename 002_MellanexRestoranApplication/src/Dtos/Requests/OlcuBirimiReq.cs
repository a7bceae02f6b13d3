/*
 * MellanexDto request with Ad defaulting to empty, an optional Kisaltma, and Aktif starting true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class OlcuBirimiReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Kisaltma { get; set; }
    public bool Aktif { get; set; } = true;
}
