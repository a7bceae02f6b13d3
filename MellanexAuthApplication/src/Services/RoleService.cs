/*
 * Creates a named role with a new Guid id unless a role of that name already exists.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;

namespace Mellanex.Auth.Application.Services;

public class RoleService : IRoleService
{
    private readonly RoleManager<AppRole> _roleManager;

    public RoleService(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    // Idempotent: an existing role counts as created.
    public async Task<bool> CreateRole(RoleDto model)
    {
        // RoleExistsAsync compares normalized names, so an existing name in different casing also
        // returns true without creating anything.
        if (await _roleManager.RoleExistsAsync(model.Name))
            return true;

        // Returns false when Identity reports a failure; its error list is not passed on.
        return (await _roleManager.CreateAsync(new AppRole { Id = Guid.NewGuid(), Name = model.Name })).Succeeded;
    }
}
