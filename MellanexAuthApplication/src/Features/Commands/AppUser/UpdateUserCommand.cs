/*
 * Updates a user's name, user name and email by id through UserManager and returns a
 * CommandResult.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Microsoft.AspNetCore.Identity;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.UpdateUser;

public class UpdateUserCommandRequest : IRequest<UpdateUserCommandResponse>
{
    public string Id { get; set; }
    public string NameSurname { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
}

public class UpdateUserCommandResponse : CommandResult
{
}

public class UpdateUserCommandHandler : IRequestHandler<UpdateUserCommandRequest, UpdateUserCommandResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;

    public UpdateUserCommandHandler(UserManager<AppUserEntity> userManager)
    {
        _userManager = userManager;
    }

    public async Task<UpdateUserCommandResponse> Handle(UpdateUserCommandRequest request, CancellationToken cancellationToken)
    {
        AppUserEntity? user = await _userManager.FindByIdAsync(request.Id);
        // An unknown id is reported in the result rather than thrown.
        if (user is null)
            return new() { Message = "Kullanıcı bulunamadı" };

        // All three fields are overwritten with the request values as given, so an omitted field
        // becomes null rather than keeping its old value.
        user.UserName = request.Username;
        user.Email = request.Email;
        user.NameSurname = request.NameSurname;
        // UpdateAsync validates the changed user before saving; on failure the Identity error
        // descriptions are joined with ", " into Message.
        IdentityResult result = await _userManager.UpdateAsync(user);
        return new() { Succeeded = result.Succeeded, Message = result.Succeeded ? "Kullanıcı güncellendi" : string.Join(", ", result.Errors.Select(e => e.Description)) };
    }
}
