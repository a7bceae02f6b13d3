/*
 * Response for one product's price in one Sube, keeping MerkezFiyati and Fiyat as separate
 * decimals, with nullable display names beside the SubeId and UrunId keys.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SubeUrunFiyatRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public decimal MerkezFiyati { get; set; }
    public decimal Fiyat { get; set; }
    public bool Aktif { get; set; }
}
