/*
 * Four endpoints that read and change which endpoints are assigned to a role. Each action hands
 * its bound request straight to MediatR and returns the handler's response inside a 200 OK.
 * AuthorizeDefinition tags each action with an ActionType (Reading, Writing, Updating or
 * Deleting), a definition text and the AuthorizationEndpoints menu, and each action also carries
 * RolKisiti(PersonelRol.Yonetici).
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.AssignEndpointsToRole;
using Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.RemoveEndpointsFromRole;
using Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.UpdateEndpointsToRole;
using Mellanex.Auth.Application.Features.Queries.AuthorizationEndpoint.GetRolesToEndpoints;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// All four endpoints edit the role-to-endpoint mapping, so every action is limited to the
    /// Sahip role via RolKisiti on top of authentication with the "Mellanex" scheme.
    /// </summary>
    [Route("api/AuthorizationEndpoints")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class YetkiUclariController : ControllerBase
    {
        /// <summary>
        /// The controller's only dependency, and it holds no other state.
        /// </summary>
        private readonly IMediator _mediator;

        public YetkiUclariController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The only GET; it binds its request from the query string, while the other three bind
        /// theirs from the body.
        /// </summary>
        [HttpGet("GetRolesToEndpoint")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Uc rolleri", Menu = "AuthorizationEndpoints")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> GetRolesToEndpoint([FromQuery] GetRolesToEndpointQueryRequest istek)
        {
            // Ok is returned for any response the handler gives, because no status mapping happens
            // here, unlike in MellanexResult.
            var ciktı = await _mediator.Send(istek);
            return Ok(ciktı);
        }

        [HttpPost("AssignEndpointsToRole")]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Uc yetkisi ata", Menu = "AuthorizationEndpoints")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> AssignEndpointsToRole([FromBody] AssignEndpointsToRoleCommandRequest istek)
        {
            var ciktı = await _mediator.Send(istek);
            return Ok(ciktı);
        }

        /// <summary>
        /// Clients must call the route as written, "UpdateEndpointsFromRole", even though the
        /// request type is named UpdateEndpointsToRole.
        /// </summary>
        [HttpPost("UpdateEndpointsFromRole")]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Uc yetkisi güncelle", Menu = "AuthorizationEndpoints")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> UpdateEndpointsFromRole([FromBody] UpdateEndpointsToRoleCommandRequest istek)
        {
            var ciktı = await _mediator.Send(istek);
            return Ok(ciktı);
        }

        /// <summary>
        /// Removal uses POST with a body rather than DELETE, so clients must send a JSON payload.
        /// </summary>
        [HttpPost("RemoveEndpointsFromRole")]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Uc yetkisi kaldir", Menu = "AuthorizationEndpoints")]
        [RolKisiti(PersonelRol.Yonetici)]
        public async Task<ActionResult> RemoveEndpointsFromRole([FromBody] RemoveEndpointsFromRoleCommandRequest istek)
        {
            var ciktı = await _mediator.Send(istek);
            return Ok(ciktı);
        }
    }
}
