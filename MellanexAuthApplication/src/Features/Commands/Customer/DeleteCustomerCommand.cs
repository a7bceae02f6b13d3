/*
 * Removes a customer by id through the generic write repository, then saves and reports success.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Repositories;
using CustomerEntity = Mellanex.Auth.Domain.Entities.Customer;

namespace Mellanex.Auth.Application.Features.Commands.Customer.DeleteCustomer;

public class DeleteCustomerCommandRequest : IRequest<DeleteCustomerCommandResponse>
{
    public string Id { get; set; }
}

public class DeleteCustomerCommandResponse : CommandResult
{
}

// WriteRepository.RemoveAsync is a soft delete (RowIsActive = false).
public class DeleteCustomerCommandHandler : IRequestHandler<DeleteCustomerCommandRequest, DeleteCustomerCommandResponse>
{
    private readonly IWriteRepository<CustomerEntity> _customerWriteRepository;

    public DeleteCustomerCommandHandler(IWriteRepository<CustomerEntity> customerWriteRepository)
    {
        _customerWriteRepository = customerWriteRepository;
    }

    public async Task<DeleteCustomerCommandResponse> Handle(DeleteCustomerCommandRequest request, CancellationToken cancellationToken)
    {
        // The string id is passed to RemoveAsync unparsed; the repository decides whether an
        // unknown or malformed id throws.
        await _customerWriteRepository.RemoveAsync(request.Id);
        await _customerWriteRepository.SaveAsync();
        // Succeeded is true whenever both calls return without throwing, so a missing customer is
        // not reported here.
        return new() { Succeeded = true, Message = "Müşteri silindi" };
    }
}
