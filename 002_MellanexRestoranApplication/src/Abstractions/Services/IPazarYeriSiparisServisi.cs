/*
 * Marketplace order contract: an OData listing and an active list, then per-order steps to accept,
 * mark ready, set on the way, mark delivered or cancel. Accept and cancel take request bodies,
 * while ready, on the way and delivered take only the order id. DisPaketIsleAsync handles a
 * package coming in from a PazarYeriPlatform and returns a plain Task with no result wrapper.
 * Store status is read for all platforms and set for one platform at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IPazarYeriSiparisServisi
{
    /// <summary>
    /// Listing is driven by OData query options over PazarYeriSiparisRes, unlike the parameterless
    /// active list below.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<PazarYeriSiparisRes>>> GetAllAsync(ODataQueryOptions<PazarYeriSiparisRes> queryOptions);

    /// <summary>Aktif pazar yeri siparişleri.</summary>
    Task<MellanexResultDto<IEnumerable<PazarYeriSiparisRes>>> AktifSiparisleriGetirAsync();

    /// <summary>Siparişi kabul et.</summary>
    Task<MellanexResultDto<PazarYeriSiparisRes>> KabulEtAsync(Guid id, PazarYeriKabulReq req);

    /// <summary>Sipariş hazır.</summary>
    Task<MellanexResultDto<PazarYeriSiparisRes>> HazirAsync(Guid id);

    /// <summary>Sipariş yola çıktı.</summary>
    Task<MellanexResultDto<PazarYeriSiparisRes>> YolaCiktiAsync(Guid id);

    /// <summary>Sipariş teslim edildi.</summary>
    Task<MellanexResultDto<PazarYeriSiparisRes>> TeslimEtAsync(Guid id);

    /// <summary>Siparişi iptal et.</summary>
    Task<MellanexResultDto<PazarYeriSiparisRes>> IptalEtAsync(Guid id, PazarYeriIptalReq req);

    /// <summary>Platformdan gelen paketi işler.</summary>
    Task DisPaketIsleAsync(PazarYeriPlatform platform, PazarYeriPaket paket);

    /// <summary>Platform bazında mağaza durumları.</summary>
    Task<MellanexResultDto<System.Collections.Generic.IEnumerable<MagazaDurumRes>>> MagazaDurumlariniGetirAsync();

    /// <summary>
    /// Sets the store status for the given platform from a MagazaDurumReq and returns a single
    /// MagazaDurumRes, where the read above returns a collection.
    /// </summary>
    Task<MellanexResultDto<MagazaDurumRes>> MagazaDurumuAyarlaAsync(PazarYeriPlatform platform, MagazaDurumReq req);
}
