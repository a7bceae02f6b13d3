/*
 * Declares report queries, each returning its own response type in a MellanexResultDto. Range
 * reports take a start DateTime, an end DateTime and a RaporModulu. The daily report takes a
 * single date, and the end-of-day report is keyed by kasaOturumId. The cockpit needs only the
 * module, while analysis takes an AnalizSorgusuReq.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IRaporServisi
{
    Task<MellanexResultDto<GunSonuRaporRes>> GunSonuRaporuGetirAsync(Guid kasaOturumId);
    Task<MellanexResultDto<SatisOzetiRes>> SatisOzetiGetirAsync(DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul);
    Task<MellanexResultDto<GunlukSatisRaporRes>> GunlukSatisRaporuGetirAsync(DateTime tarih, RaporModulu modul);
    Task<MellanexResultDto<UrunSatisRaporRes>> UrunSatislariGetirAsync(DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul);
    Task<MellanexResultDto<KokpitRaporRes>> KokpitGetirAsync(RaporModulu modul);
    Task<MellanexResultDto<AnalizRaporRes>> AnalizGetirAsync(AnalizSorgusuReq sorgu);
}
