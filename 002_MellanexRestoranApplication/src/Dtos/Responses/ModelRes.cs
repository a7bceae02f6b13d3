/*
 * Represents a model record tied to a brand through a required MarkaId, with the brand name
 * carried alongside as an optional display field.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class ModelRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string? Kod { get; set; }
    public string Ad { get; set; } = string.Empty;
    public Guid MarkaId { get; set; }
    public string? MarkaAdi { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
