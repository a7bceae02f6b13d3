/*
 * Product category service contract: the shared restaurant CRUD operations plus a photo read by
 * category id.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IUrunKategoriService : IRestoranCrudServisi<UrunKategoriReq, UrunKategoriRes>,
    ICommonGets<UrunKategoriRes>
{
    /// <summary>
    /// Returns raw bytes with no result wrapper.
    /// </summary>
    Task<byte[]> FotoGetirAsync(Guid kategoriId);
}
