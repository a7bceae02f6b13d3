/*
 * Sets a user's password without needing the current one. The handler compares the two entries,
 * loads the user, then runs Identity's reset flow from start to finish in one call.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Microsoft.AspNetCore.Identity;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.UpdatePassordWithNoResetToken;

public class UpdatePassordWithNoResetTokenCommandRequest : IRequest<UpdatePassordWithNoResetTokenCommandResponse>
{
    public string UserId { get; set; }
    public string Password { get; set; }
    public string PasswordConfirm { get; set; }
}

public class UpdatePassordWithNoResetTokenCommandResponse : CommandResult
{
}

// An administrator sets the password; the reset token is generated here instead of being mailed.
public class UpdatePassordWithNoResetTokenCommandHandler : IRequestHandler<UpdatePassordWithNoResetTokenCommandRequest, UpdatePassordWithNoResetTokenCommandResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;

    public UpdatePassordWithNoResetTokenCommandHandler(UserManager<AppUserEntity> userManager)
    {
        _userManager = userManager;
    }

    public async Task<UpdatePassordWithNoResetTokenCommandResponse> Handle(UpdatePassordWithNoResetTokenCommandRequest request, CancellationToken cancellationToken)
    {
        // Compared before any lookup, so a mismatch never touches the store; the comparison is
        // ordinal, and two nulls count as equal.
        if (request.Password != request.PasswordConfirm)
            return new() { Message = "Şifreler uyuşmuyor" };

        AppUserEntity? user = await _userManager.FindByIdAsync(request.UserId);
        if (user is null)
            return new() { Message = "Kullanıcı bulunamadı" };

        // The token is used straight away by the next call; ResetPasswordAsync still applies the
        // configured password validators and reports their errors.
        string token = await _userManager.GeneratePasswordResetTokenAsync(user);
        IdentityResult result = await _userManager.ResetPasswordAsync(user, token, request.Password);
        // Validation errors are joined with ", " into Message.
        return new() { Succeeded = result.Succeeded, Message = result.Succeeded ? "Şifre güncellendi" : string.Join(", ", result.Errors.Select(e => e.Description)) };
    }
}
