/*
 * Reads which endpoints a role holds and groups their codes by menu name. This gives the same
 * menu-to-codes shape that role assignment accepts, so a reply can be edited and sent back. The
 * role-to-endpoint-to-menu join runs as one untracked database query, and the grouping then
 * happens in memory.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Features.Queries.Role.GetRolesPermissions;

public class GetRolesPermissionsQueryRequest : IRequest<GetRolesPermissionsQueryResponse>
{
    public string RoleId { get; set; }
}

// Same menu/code shape that AssignEndpointsToRole takes.
public class GetRolesPermissionsQueryResponse
{
    public List<AssignEndpointsTotRoleMenuDTO> Menus { get; set; }
}

public class GetRolesPermissionsQueryHandler : IRequestHandler<GetRolesPermissionsQueryRequest, GetRolesPermissionsQueryResponse>
{
    private readonly RoleManager<AppRole> _roleManager;

    public GetRolesPermissionsQueryHandler(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    public async Task<GetRolesPermissionsQueryResponse> Handle(GetRolesPermissionsQueryRequest request, CancellationToken cancellationToken)
    {
        // A role id that does not parse leaves roleId as Guid.Empty, so no role matches and Menus
        // is an empty list.
        Guid.TryParse(request.RoleId, out Guid roleId);
        var endpoints = await _roleManager.Roles.AsNoTracking().Where(r => r.Id == roleId)
            .SelectMany(r => r.Endpoints).Select(e => new { Menu = e.Menu.Name, e.Code }).ToListAsync(cancellationToken);
        // Example: the rows (Users, A), (Users, B) and (Orders, C) become two entries, Users with
        // codes A and B and Orders with C, in the order each menu first appears.
        return new()
        {
            Menus = endpoints.GroupBy(e => e.Menu)
                .Select(g => new AssignEndpointsTotRoleMenuDTO { Menu = g.Key, Codes = g.Select(e => e.Code).ToList() }).ToList()
        };
    }
}
