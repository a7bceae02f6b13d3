/*
 * Carries user creation input and its result, and maps an AppUser entity to a list row.
 * CreateUserCommandHandler builds CreateUser from its request and copies CreateUserResponse back
 * into its own response type.
 */
namespace Mellanex.Auth.Application.DTOs.User;

public class CreateUser
{
    public string CustomerId { get; set; }
    public string NameSurname { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string PasswordConfirm { get; set; }
}

public class CreateUserResponse
{
    public bool Succeeded { get; set; }
    public Guid UserId { get; set; }
    public string Message { get; set; }
}

public class ListUser
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public string NameSurname { get; set; }
    public string Email { get; set; }
    public Guid CustomerId { get; set; }
    public bool RowIsActive { get; set; }

    /// <summary>
    /// Copies six fields one to one; RowIsDeleted is not carried over, so callers must filter
    /// deleted users before mapping.
    /// </summary>
    public static ListUser From(Mellanex.Auth.Domain.Entities.Identity.AppUser u) => new()
    {
        Id = u.Id, UserName = u.UserName, NameSurname = u.NameSurname, Email = u.Email, CustomerId = u.CustomerId, RowIsActive = u.RowIsActive
    };
}
