/*
 * Response for one option inside a GrupId group, with an Ad that starts empty, a decimal EkFiyat,
 * a Sira position and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UrunSecenekRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public Guid GrupId { get; set; }
    public string? GrupAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public decimal EkFiyat { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; }
}
