/*
 * Passes a role name and its menus with endpoint codes to
 * IAuthorizationEndpointService.UpdateEndpointsToRoleAsync, then reports success.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.DTOs.Roles;

namespace Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.UpdateEndpointsToRole;

public class UpdateEndpointsToRoleCommandRequest : IRequest<UpdateEndpointsToRoleCommandResponse>
{
    public string Role { get; set; }
    /// <summary>
    /// Starts empty, so omitted menus reach the service as an empty list.
    /// </summary>
    public List<AssignEndpointsTotRoleMenuDTO> Menus { get; set; } = new();
}

public class UpdateEndpointsToRoleCommandResponse : CommandResult
{
}

public class UpdateEndpointsToRoleCommandHandler : IRequestHandler<UpdateEndpointsToRoleCommandRequest, UpdateEndpointsToRoleCommandResponse>
{
    private readonly IAuthorizationEndpointService _authorizationEndpointService;

    public UpdateEndpointsToRoleCommandHandler(IAuthorizationEndpointService authorizationEndpointService)
    {
        _authorizationEndpointService = authorizationEndpointService;
    }

    public async Task<UpdateEndpointsToRoleCommandResponse> Handle(UpdateEndpointsToRoleCommandRequest request, CancellationToken cancellationToken)
    {
        // Builds the same AssignEndpointsToRoleDTO that the assign and remove handlers use; the
        // service decides what updating means for existing codes.
        await _authorizationEndpointService.UpdateEndpointsToRoleAsync(new AssignEndpointsToRoleDTO { Role = request.Role, Menus = request.Menus });
        // There is no failure path here; any error surfaces only as an exception from the service.
        return new() { Succeeded = true, Message = "Rol uç yetkileri kaydedildi" };
    }
}
