/*
 * Serves CRUD endpoints for role definitions by forwarding each action to the matching helper of
 * MellanexCrudController, which receives the IRolTanimiService. Unlike the reservation and hall
 * controllers, this class carries no ModulKisiti, so at class level only the Mellanex login gates
 * it.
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

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class RolTanimlariController(IRolTanimiService servis) : MellanexCrudController<RolTanimiReq, RolTanimiRes, IRolTanimiService>(servis)
{
    /// <summary>
    /// The reads carry no RolKisiti, so any authenticated caller that passes AuthorizeDefinition
    /// can list. The OData options are bound from the query string and handed to the base
    /// unchanged.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "RolTanimlari")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<RolTanimiRes> queryOptions) => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "RolTanimlari")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    /// <summary>
    /// Insert, update and delete each add RolKisiti(PersonelRol.Yonetici), which narrows the writes
    /// beyond the read endpoints.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "RolTanimlari")]
    public Task<ActionResult> Ekle([FromBody] RolTanimiReq req) => EkleAsync(req);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "RolTanimlari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] RolTanimiReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "RolTanimlari")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
