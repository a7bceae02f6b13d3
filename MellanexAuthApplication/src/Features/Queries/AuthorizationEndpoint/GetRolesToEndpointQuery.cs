/*
 * Finds which roles hold a given endpoint code within a named menu and returns their names.
 */
using MediatR;
using Mellanex.Auth.Application.Repositories;
using Microsoft.EntityFrameworkCore;
using EndpointEntity = Mellanex.Auth.Domain.Entities.Endpoint;

namespace Mellanex.Auth.Application.Features.Queries.AuthorizationEndpoint.GetRolesToEndpoints;

public class GetRolesToEndpointQueryRequest : IRequest<GetRolesToEndpointQueryResponse>
{
    public string Code { get; set; }
    public string Menu { get; set; }
}

public class GetRolesToEndpointQueryResponse
{
    public List<string> Roles { get; set; }
}

public class GetRolesToEndpointQueryHandler : IRequestHandler<GetRolesToEndpointQueryRequest, GetRolesToEndpointQueryResponse>
{
    private readonly IReadRepository<EndpointEntity> _endpointReadRepository;

    public GetRolesToEndpointQueryHandler(IReadRepository<EndpointEntity> endpointReadRepository)
    {
        _endpointReadRepository = endpointReadRepository;
    }

    public async Task<GetRolesToEndpointQueryResponse> Handle(GetRolesToEndpointQueryRequest request, CancellationToken cancellationToken)
    {
        // Both the code and the menu name must match. A role linked to several matching endpoints
        // appears once because of Distinct; for example, two endpoints that both grant Admin yield
        // ["Admin"].
        List<string> roles = await _endpointReadRepository.GetWhere(e => e.Code == request.Code && e.Menu.Name == request.Menu, false)
            .SelectMany(e => e.Roles).Select(r => r.Name).Distinct().ToListAsync(cancellationToken);
        // No match gives an empty list, not null.
        return new() { Roles = roles };
    }
}
