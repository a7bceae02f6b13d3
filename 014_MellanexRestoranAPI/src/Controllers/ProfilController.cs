/*
 * Handles the calling user's own profile: reading it, updating it, setting a manager approval code
 * and changing the password. The class is marked YetkiDenetimiDisi and requires Mellanex-scheme
 * authentication. Each action awaits one IProfilServisi method and returns its result through
 * MellanexResult. No route carries an id, so the service methods receive only the request body.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Infrastructure.Filters;
namespace Mellanex.Restoran.API.Controllers;
[Route("api/[controller]")][ApiController][Authorize(AuthenticationSchemes="Mellanex")][YetkiDenetimiDisi]
public class ProfilController:MellanexController
{
    private IProfilServisi _profilServisi;
    public ProfilController(IProfilServisi servis){_profilServisi=servis;}
    [HttpGet][AuthorizeDefinition(ActionType=ActionType.Action,Definition="Profilim",Menu="Profil")]
    public async Task<ActionResult> Profilim(){var sonuc=await _profilServisi.ProfilimAsync();return MellanexResult(sonuc);}
    [HttpPut][AuthorizeDefinition(ActionType=ActionType.Updating,Definition="Profil güncelle",Menu="Profil")]
    public async Task<ActionResult> Guncelle([FromBody]ProfilGuncellemeReq istek){var sonuc=await _profilServisi.ProfilimiGuncelleAsync(istek);return MellanexResult(sonuc);}
    /// <summary>
    /// Posts to "yonetici-kodu" with a YoneticiKoduReq body.
    /// </summary>
    [HttpPost("yonetici-kodu")][AuthorizeDefinition(ActionType=ActionType.Updating,Definition="Yonetici onay kodu",Menu="Profil")]
    public async Task<ActionResult> YoneticiKodu([FromBody]YoneticiKoduReq istek){var sonuc=await _profilServisi.YoneticiKodumuAyarlaAsync(istek);return MellanexResult(sonuc);}
    /// <summary>
    /// Password changes go through the service with a SifreDegistirmeReq body on the "sifre" route.
    /// </summary>
    [HttpPost("sifre")][AuthorizeDefinition(ActionType=ActionType.Updating,Definition="Şifre değiştir",Menu="Profil")]
    public async Task<ActionResult> SifreDegistir([FromBody]SifreDegistirmeReq istek){var sonuc=await _profilServisi.SifremiDegistirAsync(istek);return MellanexResult(sonuc);}
}
