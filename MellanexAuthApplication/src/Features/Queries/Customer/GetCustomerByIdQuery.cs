/*
 * Looks up one customer by its string id through the read repository and returns its Id and Name.
 * A missing customer is not an error: both fields come back null, so callers must check Id rather
 * than wait for an exception.
 */
using MediatR;
using Mellanex.Auth.Application.Repositories;
using CustomerEntity = Mellanex.Auth.Domain.Entities.Customer;

namespace Mellanex.Auth.Application.Features.Queries.Customer.GetCustomerById;

public class GetCustomerByIdQueryRequest : IRequest<GetCustomerByIdQueryResponse>
{
    public string Id { get; set; }
}

public class GetCustomerByIdQueryResponse
{
    public Guid? Id { get; set; }
    public string Name { get; set; }
}

public class GetCustomerByIdQueryHandler : IRequestHandler<GetCustomerByIdQueryRequest, GetCustomerByIdQueryResponse>
{
    private readonly ICustomerReadRepository _customerReadRepository;

    public GetCustomerByIdQueryHandler(ICustomerReadRepository customerReadRepository)
    {
        _customerReadRepository = customerReadRepository;
    }

    public async Task<GetCustomerByIdQueryResponse> Handle(GetCustomerByIdQueryRequest request, CancellationToken cancellationToken)
    {
        // Read-only lookup, so tracking is turned off with false.
        CustomerEntity customer = await _customerReadRepository.GetByIdAsync(request.Id, false);
        return new() { Id = customer?.Id, Name = customer?.Name };
    }
}
