/*
 * Declares reservation operations addressed by Guid, plus a calendar query over a start and end
 * DateTime.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IRezervasyonServisi
{
    Task<MellanexResultDto<IEnumerable<RezervasyonRes>>> TakvimGetirAsync(DateTime baslangic, DateTime bitis);
    Task<MellanexResultDto<RezervasyonRes>> GetByIdAsync(Guid id);
    Task<MellanexResultDto<RezervasyonRes>> OlusturAsync(RezervasyonReq req);
    Task<MellanexResultDto<RezervasyonRes>> OnaylaAsync(Guid id);
    /// <summary>
    /// This is the only member that returns KonaklamaRes instead of RezervasyonRes, and it takes a
    /// RezervasyonGirisReq.
    /// </summary>
    Task<MellanexResultDto<KonaklamaRes>> GirisYapAsync(Guid id, RezervasyonGirisReq req);
    /// <summary>
    /// The reason is nullable, so a cancellation can be requested without one.
    /// </summary>
    Task<MellanexResultDto<RezervasyonRes>> IptalAsync(Guid id, string? neden);
}
