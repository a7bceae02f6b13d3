/*
 * Journal voucher contract: OData listing, lookup by id, and create, update and delete. Create and
 * update share MuhasebeFisiReq, and delete returns a MellanexResultDto with no payload. The
 * reports cover the journal, the ledger for one hesapKodu, the official trial balance at a given
 * kademe and the period result, each over a baslangic–bitis range, plus a mizan that takes no
 * arguments. Period closing is split in two: a preview over a date range that returns a draft, and
 * an apply call driven by a DonemKapanisReq.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Yevmiye fişi: CRUD + raporlar + dönem kapanış.</summary>
public interface IMuhasebeFisiServisi
{
    /// <summary>Fiş listesi (OData).</summary>
    Task<MellanexResultDto<IEnumerable<MuhasebeFisiRes>>> GetAllAsync(ODataQueryOptions<MuhasebeFisiRes> queryOptions);
    /// <summary>
    /// Returns a single voucher as the same MuhasebeFisiRes shape the list returns.
    /// </summary>
    Task<MellanexResultDto<MuhasebeFisiRes>> GetByIdAsync(Guid id);

    /// <summary>Yeni fiş.</summary>
    Task<MellanexResultDto<MuhasebeFisiRes>> OlusturAsync(MuhasebeFisiReq req);

    /// <summary>Fiş güncelle.</summary>
    Task<MellanexResultDto<MuhasebeFisiRes>> GuncelleAsync(Guid id, MuhasebeFisiReq req);

    /// <summary>Fiş sil.</summary>
    Task<MellanexResultDto> SilAsync(Guid id);

    /// <summary>Mizan.</summary>
    Task<MellanexResultDto<IEnumerable<MizanSatiriRes>>> MizanAsync();

    /// <summary>Yevmiye defteri.</summary>
    Task<MellanexResultDto<YevmiyeRaporRes>> YevmiyeAsync(DateTime baslangic, DateTime bitis);

    /// <summary>Defter-i kebir.</summary>
    Task<MellanexResultDto<DefterKebirRaporRes>> DefterIKebirAsync(DateTime baslangic, DateTime bitis, string hesapKodu);

    /// <summary>Resmi mizan.</summary>
    Task<MellanexResultDto<ResmiMizanRaporRes>> ResmiMizanAsync(DateTime baslangic, DateTime bitis, int kademe);

    /// <summary>Dönem sonuç raporu.</summary>
    Task<MellanexResultDto<DonemSonucRaporRes>> DonemSonucuAsync(DateTime baslangic, DateTime bitis);

    /// <summary>Dönem kapanış önizlemesi.</summary>
    Task<MellanexResultDto<DonemKapanisTaslakRes>> DonemKapanisOnizleAsync(DateTime baslangic, DateTime bitis);

    /// <summary>Dönem kapanış uygulaması.</summary>
    Task<MellanexResultDto<DonemKapanisUygulamaRes>> DonemKapanisUygulaAsync(DonemKapanisReq req);
}
