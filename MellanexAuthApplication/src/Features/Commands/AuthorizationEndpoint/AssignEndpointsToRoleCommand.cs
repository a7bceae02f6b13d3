/*
 * Passes a role name and its menus with endpoint codes to
 * IAuthorizationEndpointService.AssignEndpointsToRoleAsync, then reports success.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.DTOs.Roles;

namespace Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.AssignEndpointsToRole;

public class AssignEndpointsToRoleCommandRequest : IRequest<AssignEndpointsToRoleCommandResponse>
{
    public string Role { get; set; }
    /// <summary>
    /// Starts as an empty list, so a request without menus reaches the service with no codes rather
    /// than null.
    /// </summary>
    public List<AssignEndpointsTotRoleMenuDTO> Menus { get; set; } = new();
}

public class AssignEndpointsToRoleCommandResponse : CommandResult
{
}

public class AssignEndpointsToRoleCommandHandler : IRequestHandler<AssignEndpointsToRoleCommandRequest, AssignEndpointsToRoleCommandResponse>
{
    private readonly IAuthorizationEndpointService _authorizationEndpointService;

    public AssignEndpointsToRoleCommandHandler(IAuthorizationEndpointService authorizationEndpointService)
    {
        _authorizationEndpointService = authorizationEndpointService;
    }

    public async Task<AssignEndpointsToRoleCommandResponse> Handle(AssignEndpointsToRoleCommandRequest request, CancellationToken cancellationToken)
    {
        // The request's Menus list is passed on as the same instance, not copied. Succeeded is
        // true whenever the call returns without throwing.
        await _authorizationEndpointService.AssignEndpointsToRoleAsync(new AssignEndpointsToRoleDTO { Role = request.Role, Menus = request.Menus });
        return new() { Succeeded = true, Message = "Rol uç yetkileri kaydedildi" };
    }
}
