using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Self-service profile operations for the signed-in staff member.
/// </summary>
public interface IProfilServisi
{
    /// <summary>Mevcut personelin profilini döndür.</summary>
    Task<MellanexResultDto<PersonelRes>> ProfilimAsync();

    /// <summary>Personel kendi profilini günceller.</summary>
    Task<MellanexResultDto<PersonelRes>> ProfilimiGuncelleAsync(ProfilGuncellemeReq istek);

    /// <summary>Personel kendi şifresini değiştirir.</summary>
    Task<MellanexResultDto<bool>> SifremiDegistirAsync(SifreDegistirmeReq istek);

    /// <summary>Yönetici kendi yönetici kodunu ayarlar.</summary>
    Task<MellanexResultDto<bool>> YoneticiKodumuAyarlaAsync(YoneticiKoduReq istek);
}
