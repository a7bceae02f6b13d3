/*
 * Renames a role by id with RoleManager in two steps and reports the combined outcome.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;

namespace Mellanex.Auth.Application.Features.Commands.Role.UpdateRole;

public class UpdateRoleCommandRequest : IRequest<UpdateRoleCommandResponse>
{
    public string Id { get; set; }
    public string Name { get; set; }
}

public class UpdateRoleCommandResponse : CommandResult
{
}

public class UpdateRoleCommandHandler : IRequestHandler<UpdateRoleCommandRequest, UpdateRoleCommandResponse>
{
    private readonly RoleManager<AppRole> _roleManager;

    public UpdateRoleCommandHandler(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    public async Task<UpdateRoleCommandResponse> Handle(UpdateRoleCommandRequest request, CancellationToken cancellationToken)
    {
        AppRole? role = await _roleManager.FindByIdAsync(request.Id);
        if (role is null)
            return new() { Message = "Rol bulunamadı" };

        // SetRoleNameAsync changes the name on the loaded role; UpdateAsync then writes it to the
        // store.
        IdentityResult result = await _roleManager.SetRoleNameAsync(role, request.Name);
        // The save runs only if the rename succeeded. Because result is replaced, Message reflects
        // whichever step failed; for example, a rejected name skips the save entirely.
        if (result.Succeeded)
            result = await _roleManager.UpdateAsync(role);
        return new() { Succeeded = result.Succeeded, Message = result.Succeeded ? "Rol güncellendi" : string.Join(", ", result.Errors.Select(e => e.Description)) };
    }
}
