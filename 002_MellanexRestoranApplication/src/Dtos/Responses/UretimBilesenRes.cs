/*
 * Response linking one StokKalemId and a decimal Miktar to an UretimEmriId, with an optional
 * StokKalemAdi and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UretimBilesenRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid UretimEmriId { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public decimal Miktar { get; set; }
    public bool Aktif { get; set; }
}
