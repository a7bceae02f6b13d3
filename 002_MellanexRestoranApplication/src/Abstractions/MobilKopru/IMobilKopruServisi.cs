using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.MobilKopru;

/// <summary>
/// Mobile bridge operations for the current user, returning result DTOs.
/// </summary>
public interface IMobilKopruServisi
{
    /// <summary>
    /// Mobil köprünün durumu.
    /// </summary>
    Task<MellanexResultDto<MobilKopruDurumRes>> DurumAsync();

    /// <summary>
    /// Mobil köprüye kayıt.
    /// </summary>
    Task<MellanexResultDto<MobilKopruDurumRes>> KaydolAsync(MobilKopruKayitReq req);

    /// <summary>
    /// Müdürün köprü kaydının var olmasını sağlar.
    /// </summary>
    Task MudurKaydiniGarantileAsync();
}
