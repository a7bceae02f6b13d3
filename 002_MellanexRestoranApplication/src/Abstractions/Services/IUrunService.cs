/*
 * Product service contract: the shared restaurant CRUD operations plus photo reads, copying a
 * product into another module, and combo suggestions for a component product.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IUrunService : IRestoranCrudServisi<UrunReq, UrunRes>, ICommonGets<UrunRes>
{
    Task<byte[]> FotoGetirAsync(Guid urunId);

    /// <summary>
    /// hedefModul is the UrunModulu that the copy is targeted at.
    /// </summary>
    Task<MellanexResultDto<UrunRes>> KopyalaAsync(Guid id, UrunModulu hedefModul);

    Task<MellanexResultDto<IEnumerable<KomboOneriRes>>> KomboOnerileriGetirAsync(Guid bilesenUrunId);
}
