/*
 * Every result is wrapped in MellanexResultDto. GonderAsync is keyed by ticariBelgeId, while
 * GetirAsync, DurumSorgulaAsync and IptalEtAsync take an id returned as part of an EBelgeRes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IEBelgeServisi
{
    Task<MellanexResultDto<IEnumerable<EBelgeRes>>> ListeleAsync();
    Task<MellanexResultDto<EBelgeRes>> GetirAsync(Guid id);
    Task<MellanexResultDto<EBelgeRes>> GonderAsync(Guid ticariBelgeId);
    Task<MellanexResultDto<EBelgeRes>> DurumSorgulaAsync(Guid id);
    /// <summary>
    /// Requires a neden string along with the id.
    /// </summary>
    Task<MellanexResultDto<EBelgeRes>> IptalEtAsync(Guid id, string neden);
    /// <summary>
    /// Incoming documents are fetched for a DateTime range, not by id.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<GelenEBelgeRes>>> GelenKutusuAsync(DateTime baslangic, DateTime bitis);
    Task<MellanexResultDto<EBelgeAyarRes>> AyarGetirAsync();
    Task<MellanexResultDto<EBelgeAyarRes>> AyarKaydetAsync(EBelgeAyarReq req);
}
