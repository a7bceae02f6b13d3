/*
 * Printing contract whose calls all return MellanexResultDto, with only OnizlemeGetirAsync
 * carrying data. Most calls take an optional yaziciId; DenemeFisiBasAsync requires one and
 * OtomatikMutfakFisleriniBasAsync takes none.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IFisServisi
{
    Task<MellanexResultDto> AdisyonFisiBasAsync(Guid adisyonId, Guid? yaziciId = null);
    Task<MellanexResultDto> OdemeFisiBasAsync(Guid adisyonId, Guid? yaziciId = null);
    /// <summary>
    /// Keyed by kasaOturumId rather than a check; tumFisler is a plain bool switch.
    /// </summary>
    Task<MellanexResultDto> GunSonuFisiBasAsync(Guid kasaOturumId, bool tumFisler, Guid? yaziciId = null);
    Task<MellanexResultDto> IadeFisiBasAsync(Guid adisyonId, Guid? yaziciId = null);
    Task<MellanexResultDto> MutfakFisiBasAsync(Guid adisyonId, Guid? yaziciId = null);
    /// <summary>
    /// kalemIdleri is optional and defaults to null.
    /// </summary>
    Task<MellanexResultDto> OtomatikMutfakFisleriniBasAsync(Guid adisyonId, IReadOnlyCollection<Guid>? kalemIdleri = null);
    Task<MellanexResultDto<FisOnizlemeRes>> OnizlemeGetirAsync(Guid adisyonId, FisTipi fisTipi, Guid? yaziciId = null);
    Task<MellanexResultDto> ParaCekmecesiniAcAsync(Guid? yaziciId = null);
    Task<MellanexResultDto> DenemeFisiBasAsync(Guid yaziciId);
    Task<MellanexResultDto> EtiketYazdirAsync(Guid urunId, int adet, Guid? yaziciId = null);
}
