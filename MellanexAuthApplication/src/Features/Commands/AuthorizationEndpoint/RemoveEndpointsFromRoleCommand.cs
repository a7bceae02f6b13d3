/*
 * Passes a role name and its menus with endpoint codes to
 * IAuthorizationEndpointService.RemoveEndpointsFromRoleAsync, using the assign DTO to carry them.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.DTOs.Roles;

namespace Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.RemoveEndpointsFromRole;

public class RemoveEndpointsFromRoleCommandRequest : IRequest<RemoveEndpointsFromRoleCommandResponse>
{
    public string Role { get; set; }
    /// <summary>
    /// Defaults to an empty list, so it is never null unless a caller sets it.
    /// </summary>
    public List<AssignEndpointsTotRoleMenuDTO> Menus { get; set; } = new();
}

public class RemoveEndpointsFromRoleCommandResponse : CommandResult
{
}

public class RemoveEndpointsFromRoleCommandHandler : IRequestHandler<RemoveEndpointsFromRoleCommandRequest, RemoveEndpointsFromRoleCommandResponse>
{
    private readonly IAuthorizationEndpointService _authorizationEndpointService;

    public RemoveEndpointsFromRoleCommandHandler(IAuthorizationEndpointService authorizationEndpointService)
    {
        _authorizationEndpointService = authorizationEndpointService;
    }

    public async Task<RemoveEndpointsFromRoleCommandResponse> Handle(RemoveEndpointsFromRoleCommandRequest request, CancellationToken cancellationToken)
    {
        // Same shape as the assign and update handlers; only the service method differs, and the
        // Menus list instance is passed on uncopied.
        await _authorizationEndpointService.RemoveEndpointsFromRoleAsync(new AssignEndpointsToRoleDTO { Role = request.Role, Menus = request.Menus });
        // Succeeded is true whenever the service call returns without throwing.
        return new() { Succeeded = true, Message = "Rol uç yetkileri kaydedildi" };
    }
}
