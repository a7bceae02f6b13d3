/*
 * Links a combo product to one component product by Guid, with optional display names, a decimal
 * Adet that allows fractional quantities, and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KomboBilesenRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid KomboUrunId { get; set; }
    public string? KomboUrunAdi { get; set; }
    public Guid BilesenUrunId { get; set; }
    public string? BilesenUrunAdi { get; set; }
    public decimal Adet { get; set; }
    public bool Aktif { get; set; }
}
