/*
 * Commercial document service contract that stands alone rather than building on the shared CRUD
 * interface. It covers OData-queryable listing, single reads, create, update and delete, and state
 * actions (approve, cancel, convert). It also creates an invoice from a bill and runs supply and
 * stock checks. None of its members takes a cancellation token.
 */
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ITicariBelgeServisi
{
    /// <summary>
    /// Query options are typed on the response DTO, so filters and ordering refer to its
    /// properties.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<TicariBelgeRes>>> GetAllAsync(
        ODataQueryOptions<TicariBelgeRes> queryOptions);

    Task<MellanexResultDto<TicariBelgeRes>> GetByIdAsync(Guid id);

    Task<MellanexResultDto<TaramaRes>> TaramaGetirAsync(Guid id);

    Task<MellanexResultDto<TicariBelgeRes>> OlusturAsync(TicariBelgeReq req);

    /// <summary>
    /// personelId may be omitted; it defaults to null.
    /// </summary>
    Task<MellanexResultDto<TicariBelgeRes>> AdisyondanFaturaOlusturAsync(Guid adisyonId, Guid cariId,
        Guid? personelId = null);

    Task<MellanexResultDto<TicariBelgeRes>> GuncelleAsync(Guid id, TicariBelgeReq req);

    Task<MellanexResultDto> SilAsync(Guid id);

    Task<MellanexResultDto<TicariBelgeRes>> OnaylaAsync(Guid id);

    Task<MellanexResultDto<TicariBelgeRes>> IptalAsync(Guid id, string neden);

    Task<MellanexResultDto<TicariBelgeRes>> DonusturAsync(Guid id);

    Task<MellanexResultDto<TedarikKontrolRes>> TedarikKontroluAsync(Guid siparisId);

    Task<MellanexResultDto<IEnumerable<TicariStokDurumRes>>> StokDurumuAsync();
}
