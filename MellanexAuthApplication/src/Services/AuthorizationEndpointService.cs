/*
 * Changes which endpoints a role holds, identified by codes grouped under menus, in one of three
 * modes: add, replace or remove. Each public method picks a flag pair for ChangeAsync. ChangeAsync
 * loads the role with its endpoints and the endpoints whose codes were sent, edits the role's
 * collection and saves once.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Application.Repositories;
using Mellanex.Auth.Domain.Entities;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Services;

// Codes that no stored endpoint carries are skipped.
public class AuthorizationEndpointService : IAuthorizationEndpointService
{
    private readonly RoleManager<AppRole> _roleManager;
    private readonly IWriteRepository<Endpoint> _endpointRepository;

    public AuthorizationEndpointService(RoleManager<AppRole> roleManager, IWriteRepository<Endpoint> endpointRepository)
    {
        _roleManager = roleManager;
        _endpointRepository = endpointRepository;
    }

    public Task AssignEndpointsToRoleAsync(AssignEndpointsToRoleDTO model) => ChangeAsync(model, true, false);
    public Task UpdateEndpointsToRoleAsync(AssignEndpointsToRoleDTO model) => ChangeAsync(model, true, true);
    public Task RemoveEndpointsFromRoleAsync(AssignEndpointsToRoleDTO model) => ChangeAsync(model, false, false);

    // add: link the given endpoints (else unlink them); replace: drop the role's other endpoints first.
    private async Task ChangeAsync(AssignEndpointsToRoleDTO model, bool add, bool replace)
    {
        // The lookup uses the normalized name, matching how Identity stores role names. An unknown
        // role throws InvalidOperationException.
        string name = _roleManager.NormalizeKey(model.Role);
        AppRole role = await _roleManager.Roles.Include(r => r.Endpoints).FirstOrDefaultAsync(r => r.NormalizedName == name)
            ?? throw new InvalidOperationException($"Rol bulunamadı: {model.Role}");
        // Codes from all menus are flattened and de-duplicated; menu names play no part in the
        // match.
        List<string> codes = model.Menus.SelectMany(m => m.Codes).Distinct().ToList();
        List<Endpoint> endpoints = await _endpointRepository.Table.Where(e => codes.Contains(e.Code)).ToListAsync();

        // The collection is created when null, so Clear, Remove and Add below cannot throw.
        role.Endpoints ??= new List<Endpoint>();
        // Example of replace: the role holds A and B and the request sends B and C. The collection
        // is cleared, then B and C are added, leaving B and C.
        if (replace)
            role.Endpoints.Clear();
        foreach (Endpoint endpoint in endpoints)
        {
            // Contains and Remove find the entries because the role and the endpoints come from
            // one context, which returns the same instance for the same row.
            if (!add)
                role.Endpoints.Remove(endpoint);
            else if (!role.Endpoints.Contains(endpoint))
                role.Endpoints.Add(endpoint);
        }

        // Saved through the shared context: RoleManager.UpdateAsync would mark every linked endpoint modified.
        await _endpointRepository.SaveAsync();
    }
}
