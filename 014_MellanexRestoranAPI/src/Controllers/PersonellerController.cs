/*
 * Serves staff records through the same generic CRUD base as other entity controllers, with
 * IPersonelService doing the work behind each action. Listing accepts OData query options, and
 * fetching takes a Guid id from the route. The add, bulk add, update and delete actions all
 * require the Yonetici role. Each action is registered with AuthorizeDefinition under the
 * "Personeller" menu, with a definition name and action type per endpoint.
 */
using MediatR;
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
using Microsoft.AspNetCore.OData.Query;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Only authentication under the Mellanex scheme is required here; unlike advances, there is no
/// module or feature restriction.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class PersonellerController : MellanexCrudController<PersonelReq,PersonelRes,IPersonelService>
{
    public PersonellerController(IPersonelService servis):base(servis) { }
    /// <summary>
    /// Listing has no role attribute, so any Mellanex-authenticated caller can query it through
    /// OData.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Action, Definition = "Listele", Menu = "Personeller")]
    public Task<ActionResult> Listele(ODataQueryOptions<PersonelRes> queryOptions) => ListeleAsync(queryOptions);
    /// <summary>
    /// Fetching by id also carries no role attribute.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Action, Definition = "Id ile getir", Menu = "Personeller")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Personeller")]
    public Task<ActionResult> Ekle([FromBody] PersonelReq req) => EkleAsync(req);

    /// <summary>
    /// The "toplu" route binds a list of requests, so several staff records go to the service in
    /// one call.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Personeller")]
    public Task<ActionResult> TopluEkle([FromBody] List<PersonelReq> istekler) => TopluEkleAsync(istekler);

    /// <summary>
    /// The target record is taken from the route id, not from any field in the request body.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Personeller")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] PersonelReq req) => GuncelleAsync(id, req);

    /// <summary>
    /// Deletion is restricted to Yonetici and passes only the route id to the base.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Personeller")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);   
}
