/*
 * Declares stock request operations by Guid. Listing takes a StokTalepDurumu filter that may be
 * null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IStokTalepServisi
{
    Task<MellanexResultDto<IEnumerable<StokTalebiRes>>> ListeleAsync(StokTalepDurumu? durum);
    Task<MellanexResultDto<StokTalebiRes>> GetirAsync(Guid id);
    Task<MellanexResultDto<StokTalebiRes>> OlusturAsync(StokTalebiReq req);
    /// <summary>
    /// Fulfilling and rejecting each take their own request type, while IptalEtAsync needs only the
    /// id.
    /// </summary>
    Task<MellanexResultDto<StokTalebiRes>> KarsilaAsync(Guid id, StokTalepKarsilaReq req);
    Task<MellanexResultDto<StokTalebiRes>> ReddetAsync(Guid id, StokTalepReddetReq req);
    Task<MellanexResultDto<StokTalebiRes>> IptalEtAsync(Guid id);
}
