/*
 * Serves the Sozlesme endpoints by handing each request to a CRUD helper inherited from
 * MellanexCrudController, which is built with the ISozlesmeServisi passed to the primary
 * constructor. Each action is a single delegation: the binding attributes decide where the
 * SozlesmeReq body and the Guid id are read from, and the inherited helper produces the response.
 * Class attributes apply to every action, and only the four writing actions also carry RolKisiti.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// The [controller] token resolves to the class name without the Controller suffix, so every action
/// sits under api/Sozlesmeler and inherits the scheme, module and feature attributes declared here.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Finans)]
[OzellikKisiti("finans.sozlesme")]
public class SozlesmelerController(ISozlesmeServisi servis) :
    MellanexCrudController<SozlesmeReq, SozlesmeRes, ISozlesmeServisi>(servis)
{
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Sozlesmeler")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<SozlesmeRes> queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// The route template has no constraint, so any segment reaches this action; with
    /// [ApiController], a value that cannot bind as a Guid gives an automatic 400 before GetirAsync
    /// runs.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Sozlesmeler")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Sozlesmeler")]
    public Task<ActionResult> Ekle([FromBody] SozlesmeReq req)
        => EkleAsync(req);

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Sozlesmeler")]
    public Task<ActionResult> TopluEkle([FromBody] List<SozlesmeReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Sozlesmeler")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SozlesmeReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Sozlesmeler")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
