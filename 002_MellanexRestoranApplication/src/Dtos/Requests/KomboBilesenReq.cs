/*
 * Links two product ids as a pair, with Adet defaulting to 1 and Aktif to true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KomboBilesenReq : MellanexDto
{
    public Guid KomboUrunId { get; set; }
    public Guid BilesenUrunId { get; set; }
    public decimal Adet { get; set; } = 1m;
    public bool Aktif { get; set; } = true;
}
