/*
 * Declares the settings contract, in which a setting is addressed by its string key, as SilAsync
 * shows.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Anahtar-değer sistem ayarları.
/// </summary>
public interface ISistemAyarServisi
{
    Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> TumunuGetirAsync();

    /// <summary>Yalnız herkese açık ayarları döner.</summary>
    Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> HerkeseAcikGetirAsync();

    /// <summary>
    /// Saving returns a collection of SistemAyarRes, not a single setting.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> KaydetAsync(SistemAyarGuncelleReq req);
    Task<MellanexResultDto> SilAsync(string anahtar);
}
