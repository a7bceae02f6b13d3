/*
 * Lists customers whose RowIsActive flag is set, sorted by name, as Id/Name pairs, with TotalCount
 * equal to the list length. The request has no filter or paging, so every active customer comes
 * back in one query.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Auth.Application.Features.Queries.Customer.GetAllCustomers;

public class GetAllCustomersQueryRequest : IRequest<GetAllCustomersQueryResponse>
{
}

public class GetAllCustomersQueryResponse
{
    public int TotalCount { get; set; }
    public List<ListCustomer> Customers { get; set; }
}

public class GetAllCustomersQueryHandler : IRequestHandler<GetAllCustomersQueryRequest, GetAllCustomersQueryResponse>
{
    private readonly ICustomerReadRepository _customerReadRepository;

    public GetAllCustomersQueryHandler(ICustomerReadRepository customerReadRepository)
    {
        _customerReadRepository = customerReadRepository;
    }

    public async Task<GetAllCustomersQueryResponse> Handle(GetAllCustomersQueryRequest request, CancellationToken cancellationToken)
    {
        // Filtering, ordering and the projection to ListCustomer are composed on the repository's
        // IQueryable and run as one database query. Passing false asks for a read without
        // tracking, since nothing here is saved.
        List<ListCustomer> customers = await _customerReadRepository.GetWhere(c => c.RowIsActive, false).OrderBy(c => c.Name)
            .Select(c => new ListCustomer { Id = c.Id, Name = c.Name }).ToListAsync(cancellationToken);
        return new() { TotalCount = customers.Count, Customers = customers };
    }
}
