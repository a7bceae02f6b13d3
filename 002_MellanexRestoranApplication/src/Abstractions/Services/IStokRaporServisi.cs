/*
 * Declares stock report queries. Both date bounds are nullable and may be passed as null, and
 * count details are fetched by sayimId.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IStokRaporServisi
{
    Task<MellanexResultDto<StokRaporuRes>> GetirAsync(DateTime? baslangic, DateTime? bitis);
    Task<MellanexResultDto<IEnumerable<StokSayimiRes>>> SayimGecmisiAsync(DateTime? baslangic, DateTime? bitis);

    Task<MellanexResultDto<StokSayimiDetayRes>> SayimDetayiAsync(Guid sayimId);
}
