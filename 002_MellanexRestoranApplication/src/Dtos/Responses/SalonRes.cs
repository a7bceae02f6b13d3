/*
 * Carries one SalonRes record as plain properties. Ad defaults to empty, while Kod and SubeAdi may
 * be null and Sira is a short.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SalonRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; }
}
