/*
 * Declares transfer operations. Listing takes an optional StokTransferDurumu filter and a gelenler
 * flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Mağazalar arası stok transferi.
/// </summary>
public interface IStokTransferServisi
{
    Task<MellanexResultDto<IEnumerable<StokTransferRes>>> ListeleAsync(StokTransferDurumu? durum, bool gelenler);
    Task<MellanexResultDto<StokTransferRes>> GetirAsync(Guid id);

    /// <summary>
    /// Creates a transfer from a StokTransferReq with no id. Receiving and cancelling address an
    /// existing transfer by Guid, and only receiving takes a request body.
    /// </summary>
    Task<MellanexResultDto<StokTransferRes>> GonderAsync(StokTransferReq req);

    Task<MellanexResultDto<StokTransferRes>> TeslimAlAsync(Guid id, StokTransferTeslimReq req);
    Task<MellanexResultDto<StokTransferRes>> IptalEtAsync(Guid id);
}
