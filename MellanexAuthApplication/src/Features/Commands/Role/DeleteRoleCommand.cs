/*
 * Deletes a role by id with RoleManager and reports the outcome in a CommandResult.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;

namespace Mellanex.Auth.Application.Features.Commands.Role.DeleteRole;

public class DeleteRoleCommandRequest : IRequest<DeleteRoleCommandResponse>
{
    public string Id { get; set; }
}

public class DeleteRoleCommandResponse : CommandResult
{
}

public class DeleteRoleCommandHandler : IRequestHandler<DeleteRoleCommandRequest, DeleteRoleCommandResponse>
{
    private readonly RoleManager<AppRole> _roleManager;

    public DeleteRoleCommandHandler(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    public async Task<DeleteRoleCommandResponse> Handle(DeleteRoleCommandRequest request, CancellationToken cancellationToken)
    {
        AppRole? role = await _roleManager.FindByIdAsync(request.Id);
        // An unknown id returns Succeeded false with a message before any delete is tried.
        if (role is null)
            return new() { Message = "Rol bulunamadı" };

        // Unlike the user and customer handlers, this calls RoleManager.DeleteAsync directly
        // rather than setting flags; its error descriptions are joined with ", ".
        IdentityResult result = await _roleManager.DeleteAsync(role);
        return new() { Succeeded = result.Succeeded, Message = result.Succeeded ? "Rol silindi" : string.Join(", ", result.Errors.Select(e => e.Description)) };
    }
}
