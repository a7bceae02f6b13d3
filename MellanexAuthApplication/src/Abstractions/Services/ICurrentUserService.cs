/*
 * Caller identity accessors; CreateUserCommandHandler uses GetCustomerId when a request names no
 * customer.
 */
namespace Mellanex.Auth.Application.Abstractions.Services;

public interface ICurrentUserService
{
    Guid? GetUserId();
    string? GetUsername();
    string? GetCustomerId();
    string? GetIpAddress();
}
