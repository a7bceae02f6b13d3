/*
 * Product option service contract: the shared restaurant CRUD operations plus a lookup of options
 * by product id.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IUrunSecenekService : IRestoranCrudServisi<UrunSecenekReq, UrunSecenekRes>,
    ICommonGets<UrunSecenekRes>
{
    /// <summary>
    /// The Guid is a product id; the result wraps a collection.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<UrunSecenekRes>>> UrunSecenekleriniGetirAsync(Guid urunId);
}
