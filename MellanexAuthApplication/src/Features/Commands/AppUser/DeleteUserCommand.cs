/*
 * Marks a user as deleted by id through UserManager and reports the outcome in a CommandResult.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Microsoft.AspNetCore.Identity;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.DeleteUser;

public class DeleteUserCommandRequest : IRequest<DeleteUserCommandResponse>
{
    public string Id { get; set; }
}

public class DeleteUserCommandResponse : CommandResult
{
}

// Soft delete: the row stays, log-in and profile reads skip it.
public class DeleteUserCommandHandler : IRequestHandler<DeleteUserCommandRequest, DeleteUserCommandResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;

    public DeleteUserCommandHandler(UserManager<AppUserEntity> userManager)
    {
        _userManager = userManager;
    }

    public async Task<DeleteUserCommandResponse> Handle(DeleteUserCommandRequest request, CancellationToken cancellationToken)
    {
        AppUserEntity? user = await _userManager.FindByIdAsync(request.Id);
        // An unknown id returns Succeeded false with a message instead of throwing.
        if (user is null)
            return new() { Message = "Kullanıcı bulunamadı" };

        user.RowIsDeleted = true;
        user.RowIsActive = false;
        // Clearing the refresh token means RefreshTokenLoginCommandHandler can no longer find this
        // user by that token.
        user.RefreshToken = null;
        IdentityResult result = await _userManager.UpdateAsync(user);
        // Identity errors are joined with ", " into one message; for example, errors A and B
        // become "A, B".
        return new() { Succeeded = result.Succeeded, Message = result.Succeeded ? "Kullanıcı silindi" : string.Join(", ", result.Errors.Select(e => e.Description)) };
    }
}
