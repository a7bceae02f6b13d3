/*
 * Declares branch takeover operations. These are taking over the central menu for one branch or in
 * bulk, sending a request, querying status with import, listing central templates, and reading or
 * saving connection settings.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Paylasim;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ISubeDevralmaServisi
{
    Task<MellanexResultDto> MerkeziMenuyuDevralAsync(Guid subeId);

    /// <summary>
    /// The bulk variant takes no branch id and returns a bare Task.
    /// </summary>
    Task OzelMenusuOlmayanSubeleriDevralAsync();
    Task<MellanexResultDto<PaylasimIstekRes>> IstekGonderAsync(SubeDevralmaIstekReq req);
    Task<MellanexResultDto<SubeDevralmaDurumRes>> DurumSorgulaVeIceAktarAsync();

    Task<MellanexResultDto<List<SablonOzeti>>> MerkezSablonlariGetirAsync(MerkezSablonIstegi req);
    Task<MellanexResultDto<SubeBaglantiRes>> BaglantiGetirAsync();
    Task<MellanexResultDto<SubeBaglantiRes>> BaglantiKaydetAsync(SubeBaglantiReq req);
}
