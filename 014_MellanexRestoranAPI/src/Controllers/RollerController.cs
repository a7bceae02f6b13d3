/*
 * Manages roles through MediatR: each action binds or builds a request object, sends it through
 * IMediator and returns the handler's response inside a 200 OK. Every action is limited by
 * RolKisiti(PersonelRol.Yonetici) on top of the class-level Mellanex login. The route is fixed to
 * api/Roles instead of [controller], so renaming the class leaves its URLs unchanged.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Auth.Application.Features.Commands.Role.CreateRole;
using Mellanex.Auth.Application.Features.Commands.Role.DeleteRole;
using Mellanex.Auth.Application.Features.Commands.Role.UpdateRole;
using Mellanex.Auth.Application.Features.Queries.Role.GetRoleById;
using Mellanex.Auth.Application.Features.Queries.Role.GetRoles;
using Mellanex.Auth.Application.Features.Queries.Role.GetRolesPermissions;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/Roles")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class RollerController : ControllerBase
{
    /// <summary>
    /// This is the only dependency. All the work happens in the handlers that the mediator
    /// dispatches to.
    /// </summary>
    private readonly IMediator _mediator;

    public RollerController(IMediator mediator) { _mediator = mediator; }

    /// <summary>
    /// The whole GetRolesQueryRequest is bound from the query string, not built here.
    /// </summary>
    [HttpGet("GetRoles")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Rol listesi", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> GetRoles([FromQuery] GetRolesQueryRequest istek)
    {
        GetRolesQueryResponse response = await _mediator.Send(istek);
        // Ok wraps whatever the handler returned, so this action sets no status other than 200
        // itself.
        return Ok(response);
    }

    /// <summary>
    /// Role ids are strings here, so binding checks no Guid format and any text reaches the
    /// handler.
    /// </summary>
    [HttpGet("GetRoles/{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> GetRoleById([FromRoute] string id)
    {
        GetRoleByIdQueryResponse response = await _mediator.Send(new GetRoleByIdQueryRequest { Id = id });
        return Ok(response);
    }

    [HttpGet("RolePermissions/{roleId}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Rol yetkileri", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> RolePermissions([FromRoute] string roleId)
    {
        GetRolesPermissionsQueryResponse response = await _mediator.Send(new GetRolesPermissionsQueryRequest { RoleId = roleId });
        return Ok(response);
    }

    [HttpPost("CreateRole")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Rol ekle", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> CreateRole([FromBody] CreateRoleCommandRequest istek)
    {
        CreateRoleCommandResponse response = await _mediator.Send(istek);
        return Ok(response);
    }

    /// <summary>
    /// Update is a POST with no route id, so everything the handler needs has to come from the JSON
    /// body.
    /// </summary>
    [HttpPost("UpdateRole")]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Rol güncelle", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> UpdateRole([FromBody] UpdateRoleCommandRequest istek)
    {
        UpdateRoleCommandResponse response = await _mediator.Send(istek);
        return Ok(response);
    }

    /// <summary>
    /// Delete takes the id from the route and wraps it in a DeleteRoleCommandRequest before sending
    /// it.
    /// </summary>
    [HttpDelete("DeleteRole/{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Rol sil", Menu = "Roles")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> DeleteRole([FromRoute] string id)
    {
        DeleteRoleCommandResponse response = await _mediator.Send(new DeleteRoleCommandRequest { Id = id });
        return Ok(response);
    }
}
