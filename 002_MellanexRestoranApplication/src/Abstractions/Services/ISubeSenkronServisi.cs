/*
 * Declares sync operations. MerkezdeUygulaAsync applies a SenkronPaketi for a branch licence
 * string, while MerkezleEsitleAsync is cancellable and returns a plain bool.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Senkron;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ISubeSenkronServisi
{
    Task<MellanexResultDto<SenkronYaniti>> MerkezdeUygulaAsync(string subeLisansi, SenkronPaketi paket);

    Task<bool> MerkezleEsitleAsync(CancellationToken jeton);
}
