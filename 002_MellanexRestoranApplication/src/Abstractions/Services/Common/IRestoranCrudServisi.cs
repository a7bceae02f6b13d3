/*
 * Combines the library's CRUD and get contracts for one request/response DTO pair and adds a batch
 * insert; the service interfaces below extend it.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services.Common;

/// <summary>
/// Both type arguments must derive from MellanexDto.
/// </summary>
public interface IRestoranCrudServisi<TReq, TRes> : ICommonWithGetsService<TReq, TRes>,
    ICommonGets<TRes>
    where TReq : MellanexDto
    where TRes : MellanexDto
{
    /// <summary>
    /// Takes many requests and returns one wrapped summary.
    /// </summary>
    Task<MellanexResultDto<TopluEklemeSonucRes>> TopluEkleAsync(IEnumerable<TReq> istekler);
}
