/*
 * Fetches a role through RoleManager by its id string and returns its Id and Name. When
 * FindByIdAsync finds nothing, the reply carries null in both fields instead of failing.
 */
using MediatR;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;

namespace Mellanex.Auth.Application.Features.Queries.Role.GetRoleById;

public class GetRoleByIdQueryRequest : IRequest<GetRoleByIdQueryResponse>
{
    public string Id { get; set; }
}

public class GetRoleByIdQueryResponse
{
    /// <summary>
    /// Nullable so that a missing role can be told apart from a found one.
    /// </summary>
    public Guid? Id { get; set; }
    public string Name { get; set; }
}

public class GetRoleByIdQueryHandler : IRequestHandler<GetRoleByIdQueryRequest, GetRoleByIdQueryResponse>
{
    private readonly RoleManager<AppRole> _roleManager;

    public GetRoleByIdQueryHandler(RoleManager<AppRole> roleManager)
    {
        _roleManager = roleManager;
    }

    public async Task<GetRoleByIdQueryResponse> Handle(GetRoleByIdQueryRequest request, CancellationToken cancellationToken)
    {
        AppRole? role = await _roleManager.FindByIdAsync(request.Id);
        return new() { Id = role?.Id, Name = role?.Name };
    }
}
