/*
 * Queries keyed by cariId plus a balance list filtered by yalnizBorclular; TahsilatAlAsync takes a
 * request and returns a CariHareketRes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ICariHesapServisi
{
    Task<MellanexResultDto<IEnumerable<CariBakiyeRes>>> BakiyeleriGetirAsync(bool yalnizBorclular);
    Task<MellanexResultDto<CariEkstreRes>> EkstreGetirAsync(Guid cariId);
    Task<MellanexResultDto<IEnumerable<AcikBelgeRes>>> AcikBelgelerGetirAsync(Guid cariId);
    Task<MellanexResultDto<CariHareketRes>> TahsilatAlAsync(CariTahsilatReq req);
}
