/*
 * Response for one recipe row linking an UrunId to a StokKalemId. It holds two StokBirim fields,
 * StokBirim and Birim, two decimals, Miktar and StokBirimindeMiktar, and PaketIciAdet; nothing
 * here converts between them.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UrunReceteRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public StokBirim StokBirim { get; set; }
    public int PaketIciAdet { get; set; }
    public decimal Miktar { get; set; }
    public StokBirim Birim { get; set; }
    public decimal StokBirimindeMiktar { get; set; }
}
