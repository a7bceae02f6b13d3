/*
 * Creates a role by name through IRoleService and turns its boolean result into a CommandResult.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.DTOs.Roles;

namespace Mellanex.Auth.Application.Features.Commands.Role.CreateRole;

public class CreateRoleCommandRequest : IRequest<CreateRoleCommandResponse>
{
    /// <summary>
    /// Sent to the service unchanged; no trimming or empty check happens here.
    /// </summary>
    public string Name { get; set; }
}

public class CreateRoleCommandResponse : CommandResult
{
}

public class CreateRoleCommandHandler : IRequestHandler<CreateRoleCommandRequest, CreateRoleCommandResponse>
{
    private readonly IRoleService _roleService;

    public CreateRoleCommandHandler(IRoleService roleService)
    {
        _roleService = roleService;
    }

    public async Task<CreateRoleCommandResponse> Handle(CreateRoleCommandRequest request, CancellationToken cancellationToken)
    {
        bool succeeded = await _roleService.CreateRole(new RoleDto { Name = request.Name });
        // The service reports only true or false, so a failure carries a fixed message and no
        // Identity error details.
        return new() { Succeeded = succeeded, Message = succeeded ? "Rol oluşturuldu" : "Rol oluşturulamadı" };
    }
}
