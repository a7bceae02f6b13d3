/*
 * Flat response for one Sube: a Guid id, Ad and Kod strings that start empty rather than null,
 * optional contact and server strings, and MerkezMi and Aktif flags.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SubeRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Kod { get; set; } = string.Empty;
    public string? Adres { get; set; }
    public string? Telefon { get; set; }
    public bool MerkezMi { get; set; }
    public string? SunucuSlug { get; set; }
    public string? LisansAnahtari { get; set; }
    public bool Aktif { get; set; }
}
