using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Mutfak ekranı (KDS) iş kuralları.
/// </summary>
public interface IKdsServisi
{
    /// <summary>Aktif kuyruk (OData).</summary>
    Task<MellanexResultDto<IEnumerable<KdsKuyrukRes>>> GetAllAsync(ODataQueryOptions<KdsKuyrukRes> queryOptions);

    /// <summary>Bir istasyonun aktif kuyruğu.</summary>
    Task<MellanexResultDto<IEnumerable<KdsKuyrukRes>>> IstasyonKuyrugunuGetirAsync(Guid istasyonId);

    /// <summary>Bir sonraki adım: Bekliyor → Hazırlanıyor.</summary>
    Task<MellanexResultDto<KdsKuyrukRes>> HazirlamayaBaslaAsync(Guid id);

    /// <summary>Bir sonraki adım: Hazırlanıyor → Hazır.</summary>
    Task<MellanexResultDto<KdsKuyrukRes>> HazirlandiAsync(Guid id);

    /// <summary>Bir sonraki adım: Hazır → Teslim Edildi.</summary>
    Task<MellanexResultDto<KdsKuyrukRes>> TeslimEtAsync(Guid id);

    /// <summary>Yüksek öncelik işaretle/kaldır.</summary>
    Task<MellanexResultDto<KdsKuyrukRes>> OncelikDegistirAsync(Guid id, KdsOncelikReq req);

    /// <summary>Adisyon kalemi mutfağa gitti → KDS işi aç.</summary>
    Task KuyrugaAlAsync(Guid adisyonKalemId);

    /// <summary>İptal/çıkarılma → kalemin KDS işini kuyruktan çıkar.</summary>
    Task KuyruktanCikarAsync(Guid adisyonKalemId);

    /// <summary>Kalem için mutfakta üretime başlandı mı?</summary>
    Task<bool> UretimeBaslandiMiAsync(Guid adisyonKalemId);
}
