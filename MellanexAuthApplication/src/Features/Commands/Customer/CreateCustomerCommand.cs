/*
 * Creates a customer through the generic write repository and returns its new id in the result.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Repositories;
using CustomerEntity = Mellanex.Auth.Domain.Entities.Customer;

namespace Mellanex.Auth.Application.Features.Commands.Customer.CreateCustomer;

public class CreateCustomerCommandRequest : IRequest<CreateCustomerCommandResponse>
{
    public string Name { get; set; }
}

public class CreateCustomerCommandResponse : CommandResult
{
    public Guid Id { get; set; }
}

public class CreateCustomerCommandHandler : IRequestHandler<CreateCustomerCommandRequest, CreateCustomerCommandResponse>
{
    private readonly IWriteRepository<CustomerEntity> _customerWriteRepository;

    public CreateCustomerCommandHandler(IWriteRepository<CustomerEntity> customerWriteRepository)
    {
        _customerWriteRepository = customerWriteRepository;
    }

    public async Task<CreateCustomerCommandResponse> Handle(CreateCustomerCommandRequest request, CancellationToken cancellationToken)
    {
        // The id is generated here, so it is known and returned without reading anything back from
        // the store. Name is stored as given, with no null or duplicate check here.
        CustomerEntity customer = new() { Id = Guid.NewGuid(), Name = request.Name };
        await _customerWriteRepository.AddAsync(customer);
        // The success result is built only after both AddAsync and SaveAsync complete.
        await _customerWriteRepository.SaveAsync();
        return new() { Succeeded = true, Id = customer.Id, Message = "Müşteri oluşturuldu" };
    }
}
