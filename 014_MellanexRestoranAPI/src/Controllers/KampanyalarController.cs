/*
 * Written by hand on MellanexController rather than the CRUD base, so each action awaits an
 * IKampanyaServisi call itself and passes the result to MellanexResult. Every action sits behind
 * Mellanex authentication and the class-level ModulKisiti. Listing and fetching by id need no
 * role, while creating, updating and deleting need Yonetici. The degerlendir POST is open to six
 * staff roles and is declared with ActionType.Reading despite being a POST.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Kampanya / promosyon yönetimi.
/// Paket veya Pos-Satis lisansiyla; yazma yalniz Admin.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Restoran, LisansModulu.Restoran)]
public class KampanyalarController : MellanexController
{
    /// <summary>
    /// Held for the controller's lifetime and used by every action, since there is no base-class
    /// service here.
    /// </summary>
    private readonly IKampanyaServisi _servis;

    public KampanyalarController(IKampanyaServisi servis)
    {
        _servis = servis;
    }

    /// <summary>
    /// No OData options are accepted, so listing always returns whatever TumunuGetirAsync produces,
    /// with no client filter or paging parameters.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Listele", ActionType = ActionType.Reading)]
    public async Task<ActionResult> Listele() => MellanexResult(await _servis.TumunuGetirAsync());

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Id ile getir", ActionType = ActionType.Reading)]
    public async Task<ActionResult> Getir([FromRoute] Guid id) => MellanexResult(await _servis.GetByIdAsync(id));

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Ekle", ActionType = ActionType.Writing)]
    public async Task<ActionResult> Olustur([FromBody] KampanyaReq req) => MellanexResult(await _servis.OlusturAsync(req));

    /// <summary>
    /// The id comes from the route and the request from the body; the service receives both, and
    /// the controller does not compare them.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Güncelle", ActionType = ActionType.Updating)]
    public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KampanyaReq req)
        => MellanexResult(await _servis.GuncelleAsync(id, req));

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Sil", ActionType = ActionType.Deleting)]
    public async Task<ActionResult> Sil([FromRoute] Guid id) => MellanexResult(await _servis.SilAsync(id));

    /// <summary>Verilen istege uygun kampanyalari degerlendirir.</summary>
    [HttpPost("degerlendir")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.SubeMuduru, PersonelRol.Kasiyer, PersonelRol.Garson, PersonelRol.Mutfak, PersonelRol.Kurye)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Kampanyalar), Definition = "Kampanya degerlendir", ActionType = ActionType.Reading)]
    public async Task<ActionResult> Degerlendir([FromBody] KampanyaDegerlendirReq req)
        => MellanexResult(await _servis.DegerlendirAsync(req));
}
