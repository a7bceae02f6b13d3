/*
 * Declares stock operations. These are OData-queried movement listing, single movements and
 * counts, critical-level and count-sheet lists, and bulk counts, each wrapped in a
 * MellanexResultDto. Alongside them are methods that return a bare Task or an int without a
 * wrapper.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Microsoft.AspNetCore.OData.Query;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IStokServisi
{
    /// <summary>
    /// The query options are typed on StokHareketRes, so OData filters address the response shape
    /// rather than an entity.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<StokHareketRes>>> GetAllAsync(ODataQueryOptions<StokHareketRes> queryOptions);
    Task<MellanexResultDto<StokHareketRes>> HareketOlusturAsync(StokHareketReq req);
    Task<MellanexResultDto<StokHareketRes>> SayimGirAsync(StokSayimReq req);
    Task<MellanexResultDto<IEnumerable<StokKalemRes>>> KritikSeviyedekileriGetirAsync();
    Task<MellanexResultDto<IEnumerable<StokSayimSatiriRes>>> SayimListesiGetirAsync();
    Task<MellanexResultDto<StokTopluSayimRes>> TopluSayimGirAsync(StokTopluSayimReq req);

    /// <summary>
    /// Takes the StokSayimi domain entity directly, with its lines and a personnel id, and returns
    /// an int rather than a result wrapper.
    /// </summary>
    Task<int> SayimOturumunuUygulaAsync(StokSayimi sayim, IReadOnlyCollection<StokSayimSatiriReq> satirlar, Guid personelId);

    /// <summary>
    /// This method and the three after it are each keyed by an adisyonKalemId and return no value.
    /// </summary>
    Task ReceteDusumuUygulaAsync(Guid adisyonKalemId);

    Task ReceteIadesiUygulaAsync(Guid adisyonKalemId);

    Task PerakendeStokCikisUygulaAsync(Guid adisyonKalemId);

    Task PerakendeStokGirisUygulaAsync(Guid adisyonKalemId);
}
