/*
 * Creates a user through IUserService. The handler copies the request into a CreateUser DTO,
 * filling the customer from ICurrentUserService when needed, and copies the service's answer back
 * field by field. Password matching and all validation are left to the service.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs.User;
using CreateUserDto = Mellanex.Auth.Application.DTOs.User.CreateUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.CreateUser;

public class CreateUserCommandRequest : IRequest<CreateUserCommandResponse>
{
    public string CustomerId { get; set; }
    public string NameSurname { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string PasswordConfirm { get; set; }
}

public class CreateUserCommandResponse : CreateUserResponse
{
}

public class CreateUserCommandHandler : IRequestHandler<CreateUserCommandRequest, CreateUserCommandResponse>
{
    private readonly IUserService _userService;
    private readonly ICurrentUserService _currentUserService;

    public CreateUserCommandHandler(IUserService userService, ICurrentUserService currentUserService)
    {
        _userService = userService;
        _currentUserService = currentUserService;
    }

    // Without a customer in the request the user joins the caller's customer.
    public async Task<CreateUserCommandResponse> Handle(CreateUserCommandRequest request, CancellationToken cancellationToken)
    {
        // A whitespace-only CustomerId counts as missing, so "  " falls back to GetCustomerId(),
        // which may itself return null.
        CreateUserResponse response = await _userService.CreateAsync(new CreateUserDto
        {
            CustomerId = string.IsNullOrWhiteSpace(request.CustomerId) ? _currentUserService.GetCustomerId() : request.CustomerId,
            NameSurname = request.NameSurname,
            Username = request.Username,
            Email = request.Email,
            Password = request.Password,
            PasswordConfirm = request.PasswordConfirm
        });
        // CreateUserCommandResponse inherits CreateUserResponse, but the service returns the base
        // type, so a new instance is built and filled field by field.
        return new() { Succeeded = response.Succeeded, UserId = response.UserId, Message = response.Message };
    }
}
