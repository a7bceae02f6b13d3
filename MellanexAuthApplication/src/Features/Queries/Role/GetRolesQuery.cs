/*
 * Lists every role, ordered by name, as Id/Name pairs with their count. The empty request takes no
 * filter or paging.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Features.Queries.Role.GetRoles;

public class GetRolesQueryRequest : IRequest<GetRolesQueryResponse>
{
}

public class GetRolesQueryResponse
{
    public int TotalCount { get; set; }
    public List<ListRole> Roles { get; set; }
}

public class GetRolesQueryHandler : IRequestHandler<GetRolesQueryRequest, GetRolesQueryResponse>
{
    private readonly RoleManager<AppRole> _roleManager;

    public GetRolesQueryHandler(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    public async Task<GetRolesQueryResponse> Handle(GetRolesQueryRequest request, CancellationToken cancellationToken)
    {
        // The projection to ListRole runs in the database, so only Id and Name are read.
        // AsNoTracking keeps role entities this read never changes out of the context.
        List<ListRole> roles = await _roleManager.Roles.AsNoTracking().OrderBy(r => r.Name)
            .Select(r => new ListRole { Id = r.Id, Name = r.Name }).ToListAsync(cancellationToken);
        return new() { TotalCount = roles.Count, Roles = roles };
    }
}
