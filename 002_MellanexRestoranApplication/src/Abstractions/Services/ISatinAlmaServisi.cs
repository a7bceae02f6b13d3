/*
 * Declares the purchase-order contract. It covers filtered listing, a summary, fetching by id, and
 * create and update from the same SatinAlmaSiparisiReq. It also covers send, receive, close and
 * cancel, and a purchase analysis. Every operation on a single order returns that order as
 * SatinAlmaSiparisiRes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Satın alma siparişinin yaşam döngüsü.
/// </summary>
public interface ISatinAlmaServisi
{
    Task<MellanexResultDto<IEnumerable<SatinAlmaSiparisiRes>>> ListeleAsync(SatinAlmaSorgusu sorgu);
    Task<MellanexResultDto<SatinAlmaOzetiRes>> OzetAsync();
    Task<MellanexResultDto<SatinAlmaSiparisiRes>> GetirAsync(Guid id);

    Task<MellanexResultDto<SatinAlmaSiparisiRes>> OlusturAsync(SatinAlmaSiparisiReq req);

    Task<MellanexResultDto<SatinAlmaSiparisiRes>> GuncelleAsync(Guid id, SatinAlmaSiparisiReq req);
    /// <summary>
    /// Sending needs only the id, and no request body is passed.
    /// </summary>
    Task<MellanexResultDto<SatinAlmaSiparisiRes>> GonderAsync(Guid id);
    Task<MellanexResultDto<SatinAlmaSiparisiRes>> TeslimAlAsync(Guid id, SatinAlmaTeslimReq req);
    /// <summary>
    /// Closing and cancelling share the SatinAlmaKapatReq request type.
    /// </summary>
    Task<MellanexResultDto<SatinAlmaSiparisiRes>> KapatAsync(Guid id, SatinAlmaKapatReq req);
    Task<MellanexResultDto<SatinAlmaSiparisiRes>> IptalEtAsync(Guid id, SatinAlmaKapatReq req);

    Task<MellanexResultDto<AlimAnaliziRes>> AlimAnaliziAsync(AlimAnaliziSorgusu sorgu);
}
