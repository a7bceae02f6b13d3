/*
 * Creates users through Identity and replaces a user's set of roles. Creation first checks the
 * password confirmation, then lets UserManager validate the user and hash the password. The
 * reply's Message either confirms success or lists every Identity error.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs.User;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;

namespace Mellanex.Auth.Application.Services;

public class UserService : IUserService
{
    private readonly UserManager<AppUser> _userManager;

    public UserService(UserManager<AppUser> userManager)
    {
        _userManager = userManager;
    }

    // Message carries the Identity error codes (e.g. DuplicateUserName), which callers test for.
    public async Task<CreateUserResponse> CreateAsync(CreateUser model)
    {
        // A mismatch returns before Identity is called, with Succeeded false and UserId left at
        // its default.
        if (model.Password != model.PasswordConfirm)
            return new() { Message = "PasswordMismatch - Şifreler uyuşmuyor" };

        // A missing or unparsable CustomerId is stored as Guid.Empty rather than rejected.
        AppUser user = new()
        {
            Id = Guid.NewGuid(),
            UserName = model.Username,
            Email = model.Email,
            NameSurname = model.NameSurname,
            CustomerId = Guid.TryParse(model.CustomerId, out Guid customerId) ? customerId : Guid.Empty
        };
        IdentityResult result = await _userManager.CreateAsync(user, model.Password);
        // Example: two failures give a message like "DuplicateUserName - …, PasswordTooShort - …"
        // joined by comma and space, and UserId is Guid.Empty.
        return new()
        {
            Succeeded = result.Succeeded,
            UserId = result.Succeeded ? user.Id : Guid.Empty,
            Message = result.Succeeded ? "Kullanıcı oluşturuldu" : string.Join(", ", result.Errors.Select(e => $"{e.Code} - {e.Description}"))
        };
    }

    // Replaces the user's roles with the given ones.
    public async Task AssignRoleToUserAsnyc(string userId, string[] roles)
    {
        // An unknown user id returns quietly and changes nothing.
        AppUser? user = await _userManager.FindByIdAsync(userId);
        if (user is null)
            return;

        // Every current role is removed before the new ones are added, so an empty roles array
        // leaves the user with no roles.
        await _userManager.RemoveFromRolesAsync(user, await _userManager.GetRolesAsync(user));
        await _userManager.AddToRolesAsync(user, roles);
    }
}
