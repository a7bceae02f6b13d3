/*
 * Asynchronous contract covering a check from opening through items, tables, discounts, campaigns,
 * payments and printing to closing, plus queries. Each member returns MellanexResultDto, the
 * non-generic form only for BilgiFisiBasAsync. Members are keyed by different ids: adisyonId for
 * check-level actions, kalemId for item changes and odemeId for payment cancellation.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.AspNetCore.OData.Query;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IAdisyonServisi
{
    Task<MellanexResultDto<OdemeRes>> OdemeAlAsync(Guid adisyonId, OdemeAlReq req);
    Task<MellanexResultDto<AdisyonKalemRes>> KalemEkleAsync(Guid adisyonId, AdisyonKalemEkleReq req);
    /// <summary>
    /// Takes a read-only list of the same request type as KalemEkleAsync and returns a list of
    /// items.
    /// </summary>
    Task<MellanexResultDto<List<AdisyonKalemRes>>> KalemleriTopluEkleAsync(Guid adisyonId, IReadOnlyList<AdisyonKalemEkleReq> kalemler);
    Task<MellanexResultDto<AdisyonKalemRes>> KalemMiktarGuncelleAsync(Guid kalemId, KalemMiktarReq req);
    Task<MellanexResultDto<AdisyonKalemRes>> KalemNotuGuncelleAsync(Guid kalemId, KalemNotReq req);
    Task<MellanexResultDto<AdisyonRes>> MutfagaGonderAsync(Guid adisyonId);
    /// <summary>
    /// Cancelling and complimentary marking share KalemDurumDegistirReq, as do IptalEtAsync and
    /// OdemeIptalEtAsync.
    /// </summary>
    Task<MellanexResultDto<AdisyonKalemRes>> KalemIptalEtAsync(Guid kalemId, KalemDurumDegistirReq req);
    Task<MellanexResultDto<AdisyonKalemRes>> KalemIkramEtAsync(Guid kalemId, KalemDurumDegistirReq req);
    Task<MellanexResultDto<AdisyonRes>> MasaTransferEtAsync(Guid adisyonId, MasaTransferReq req);
    Task<MellanexResultDto<AdisyonRes>> MasaEkleAsync(Guid adisyonId, MasaEkleReq req);
    /// <summary>
    /// Takes a bare masaId instead of a request body.
    /// </summary>
    Task<MellanexResultDto<AdisyonRes>> MasaAyirAsync(Guid adisyonId, Guid masaId);
    /// <summary>
    /// Keyed by hedefAdisyonId rather than adisyonId.
    /// </summary>
    Task<MellanexResultDto<AdisyonRes>> AdisyonBirlestirAsync(Guid hedefAdisyonId, AdisyonBirlestirReq req);
    Task<MellanexResultDto<AdisyonRes>> IndirimUygulaAsync(Guid adisyonId, IndirimUygulaReq req);
    Task<MellanexResultDto<IEnumerable<AdisyonKampanyaRes>>> KampanyalariDegerlendirAsync(Guid adisyonId);
    Task<MellanexResultDto<AdisyonRes>> KampanyaUygulaAsync(Guid adisyonId, Guid kampanyaId);
    /// <summary>
    /// Unlike IptalEtAsync, takes only the id and no KalemDurumDegistirReq.
    /// </summary>
    Task<MellanexResultDto<AdisyonRes>> BosAdisyonIptalEtAsync(Guid adisyonId);
    Task<MellanexResultDto<AdisyonRes>> IptalEtAsync(Guid adisyonId, KalemDurumDegistirReq req);
    Task<MellanexResultDto<AdisyonRes>> KapatAsync(Guid adisyonId);
    /// <summary>
    /// Keyed by odemeId, yet returns an AdisyonRes.
    /// </summary>
    Task<MellanexResultDto<AdisyonRes>> OdemeIptalEtAsync(Guid odemeId, KalemDurumDegistirReq req);
    Task<MellanexResultDto> BilgiFisiBasAsync(Guid adisyonId, Guid? yaziciId = null);
    /// <summary>
    /// Takes OData query options typed to AdisyonRes for filtering, sorting and paging.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<AdisyonRes>>> GetAllAsync(ODataQueryOptions<AdisyonRes> queryOptions);
    Task<MellanexResultDto<AdisyonRes>> GetByIdAsync(Guid id);
    Task<MellanexResultDto<IEnumerable<AdisyonRes>>> AcikAdisyonlariGetirAsync();
    Task<MellanexResultDto<AdisyonDetayRes>> DetayGetirAsync(Guid id);
    Task<MellanexResultDto<AdisyonRes>> AcAsync(AdisyonAcReq req);
    Task<MellanexResultDto<AdisyonRes>> MusteriBilgisiGuncelleAsync(Guid adisyonId, AdisyonMusteriReq req);
    /// <summary>
    /// Looks up by a telephone string rather than an id.
    /// </summary>
    Task<MellanexResultDto<PaketMusteriRes>> PaketMusteriGetirAsync(string telefon);
}
