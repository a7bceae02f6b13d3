/*
 * Declares its own list, get, create, update and delete members instead of inheriting
 * IRestoranCrudServisi. AktifKurallariGetirAsync returns domain KampanyaKurali rules unwrapped,
 * unlike the rest.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Hesaplamalar;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IKampanyaServisi
{
    Task<MellanexResultDto<IEnumerable<KampanyaRes>>> TumunuGetirAsync();
    Task<MellanexResultDto<KampanyaRes>> GetByIdAsync(Guid id);
    Task<MellanexResultDto<KampanyaRes>> OlusturAsync(KampanyaReq req);
    Task<MellanexResultDto<KampanyaRes>> GuncelleAsync(Guid id, KampanyaReq req);
    Task<MellanexResultDto> SilAsync(Guid id);
    /// <summary>
    /// Takes a request body rather than an id.
    /// </summary>
    Task<MellanexResultDto<KampanyaDegerlendirRes>> DegerlendirAsync(KampanyaDegerlendirReq req);
    Task<IReadOnlyList<KampanyaKurali>> AktifKurallariGetirAsync();
}
