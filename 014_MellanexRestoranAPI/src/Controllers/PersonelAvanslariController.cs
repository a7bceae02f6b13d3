/*
 * Exposes staff advance records as REST endpoints, each action forwarding to the generic CRUD base
 * with the advance service. Every call needs Mellanex-scheme authentication, the Finans license
 * module and the "finans.personelavans" feature. The two read actions carry no role attribute,
 * while add, bulk add, update and delete also require the Yonetici role. Each action carries an
 * AuthorizeDefinition entry under the "PersonelAvanslari" menu with its action type.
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

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Finans)]
[OzellikKisiti("finans.personelavans")]
public class PersonelAvanslariController : MellanexCrudController<PersonelAvansReq, PersonelAvansRes, IPersonelAvansServisi>
{
    public PersonelAvanslariController(IPersonelAvansServisi servis) : base(servis) { }
    [HttpGet][AuthorizeDefinition(ActionType = ActionType.Action, Definition = "Listele", Menu = "PersonelAvanslari")]
    public Task<ActionResult> Listele(ODataQueryOptions<PersonelAvansRes> queryOptions) => ListeleAsync(queryOptions);
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Action, Definition = "Id ile getir", Menu = "PersonelAvanslari")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);
    /// <summary>
    /// Adding, like every write here, is limited to Yonetici on top of the class-level module and
    /// feature checks.
    /// </summary>
    [HttpPost][RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "PersonelAvanslari")]
    public Task<ActionResult> Ekle([FromBody] PersonelAvansReq req) => EkleAsync(req);

    /// <summary>
    /// Posts a JSON array to the "toplu" route; a single PersonelAvansReq object is not accepted
    /// here.
    /// </summary>
    [HttpPost("toplu")][RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "PersonelAvanslari")]
    public Task<ActionResult> TopluEkle([FromBody] List<PersonelAvansReq> istekler) => TopluEkleAsync(istekler);

    /// <summary>
    /// The id comes from the route and the changes from the body.
    /// </summary>
    [HttpPut("{id}")][RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "PersonelAvanslari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] PersonelAvansReq req) => GuncelleAsync(id, req);

    /// <summary>
    /// Deletion goes through the base delete path with the route id.
    /// </summary>
    [HttpDelete("{id}")][RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "PersonelAvanslari")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);   
}
