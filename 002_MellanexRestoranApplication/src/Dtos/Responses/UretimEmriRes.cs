/*
 * Response for one UretimEmri: the MamulStokKalemId with its optional name, a decimal Miktar, a
 * Tarih, an UretimDurumu, StokUygulandiMi and Aktif flags, and an optional Aciklama. There is no
 * component list here; UretimBilesenRes carries UretimEmriId instead.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UretimEmriRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid MamulStokKalemId { get; set; }
    public string? MamulAdi { get; set; }
    public decimal Miktar { get; set; }
    public DateTime Tarih { get; set; }
    public UretimDurumu Durum { get; set; }
    public bool StokUygulandiMi { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
