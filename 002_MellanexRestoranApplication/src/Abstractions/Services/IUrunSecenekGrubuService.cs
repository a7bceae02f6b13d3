/*
 * Product option-group service contract: the shared restaurant CRUD operations plus a lookup of
 * groups by product id.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IUrunSecenekGrubuService : IRestoranCrudServisi<UrunSecenekGrubuReq, UrunSecenekGrubuRes>,
    ICommonGets<UrunSecenekGrubuRes>
{
    /// <summary>
    /// Keyed by product id, not group id; the result wraps a collection.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<UrunSecenekGrubuRes>>> UrunGruplariniGetirAsync(Guid urunId);
}
