/*
 * Renames a customer. The handler loads it through ICustomerReadRepository, sets Name, and saves
 * through the write repository.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Repositories;
using CustomerEntity = Mellanex.Auth.Domain.Entities.Customer;

namespace Mellanex.Auth.Application.Features.Commands.Customer.UpdateCustomer;

public class UpdateCustomerCommandRequest : IRequest<UpdateCustomerCommandResponse>
{
    public string Id { get; set; }
    public string Name { get; set; }
}

public class UpdateCustomerCommandResponse : CommandResult
{
}

public class UpdateCustomerCommandHandler : IRequestHandler<UpdateCustomerCommandRequest, UpdateCustomerCommandResponse>
{
    private readonly ICustomerReadRepository _customerReadRepository;
    private readonly IWriteRepository<CustomerEntity> _customerWriteRepository;

    public UpdateCustomerCommandHandler(ICustomerReadRepository customerReadRepository, IWriteRepository<CustomerEntity> customerWriteRepository)
    {
        _customerReadRepository = customerReadRepository;
        _customerWriteRepository = customerWriteRepository;
    }

    public async Task<UpdateCustomerCommandResponse> Handle(UpdateCustomerCommandRequest request, CancellationToken cancellationToken)
    {
        CustomerEntity customer = await _customerReadRepository.GetByIdAsync(request.Id);
        // An unknown id returns Succeeded false with a message.
        if (customer is null)
            return new() { Message = "Müşteri bulunamadı" };

        // Name is overwritten as given, including null.
        customer.Name = request.Name;
        // No update call is made. The rename reaches the database only if the loaded entity is
        // tracked by the same context that SaveAsync saves.
        await _customerWriteRepository.SaveAsync();
        return new() { Succeeded = true, Message = "Müşteri güncellendi" };
    }
}
