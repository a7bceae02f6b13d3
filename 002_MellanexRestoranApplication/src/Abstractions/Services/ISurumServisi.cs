/*
 * Declares version status and update start as asynchronous calls, each wrapped in a
 * MellanexResultDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Şube yazılım sürümü ve manuel güncelleme.
/// </summary>
public interface ISurumServisi
{
    Task<MellanexResultDto<SurumDurumRes>> DurumAsync();
    Task<MellanexResultDto<GuncellemeDurumRes>> GuncellemeyiBaslatAsync();

    /// <summary>
    /// This member is synchronous, so reading the update status needs no await.
    /// </summary>
    MellanexResultDto<GuncellemeDurumRes> GuncellemeDurumu();
}
