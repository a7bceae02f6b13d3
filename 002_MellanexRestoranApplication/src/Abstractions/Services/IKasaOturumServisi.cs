using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Kasa oturum (gün sonu) vardiyası.</summary>
public interface IKasaOturumServisi
{
    /// <summary>Oturum geçmişi (OData).</summary>
    Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> GetAllAsync(ODataQueryOptions<KasaOturumRes> queryOptions);

    /// <summary>Tek oturum (özet).</summary>
    Task<MellanexResultDto<KasaOturumRes>> GetByIdAsync(Guid id);

    /// <summary>Verilen modülün açık oturumu (yoksa null).</summary>
    Task<MellanexResultDto<KasaOturumRes>> AktifOturumGetirAsync(RaporModulu modul);

    /// <summary>Tüm modüllerdeki açık oturumlar.</summary>
    Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> AcikOturumlariGetirAsync();

    /// <summary>Ödeme kasaları.</summary>
    Task<MellanexResultDto<IEnumerable<KasaOturumRes>>> OdemeKasalariGetirAsync();

    /// <summary>Açık oturumun canlı özeti.</summary>
    Task<MellanexResultDto<KasaAnlikOzetRes>> AnlikDurumGetirAsync();

    /// <summary>Yeni oturum aç.</summary>
    Task<MellanexResultDto<KasaOturumRes>> AcAsync(KasaOturumAcReq req);

    /// <summary>Kapanıştan önceki kontrol.</summary>
    Task<MellanexResultDto<KasaKapanisOnKontrolRes>> KapanisOnKontrolAsync(Guid id);

    /// <summary>Oturumu kapat (gün sonu).</summary>
    Task<MellanexResultDto<KasaOturumRes>> KapatAsync(Guid id, KasaOturumKapatReq req);

}
