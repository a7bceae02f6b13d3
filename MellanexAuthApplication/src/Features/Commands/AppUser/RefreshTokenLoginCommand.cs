/*
 * Renews a session from a refresh token. The handler finds the user holding that exact token,
 * checks its expiry and the account state, and issues a new Token through AuthTokenHandler.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Services;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.RefreshTokenLogin;

public class RefreshTokenLoginCommandRequest : IRequest<RefreshTokenLoginCommandResponse>
{
    public string RefreshToken { get; set; }
}

public class RefreshTokenLoginCommandResponse : CommandResult
{
    public Token Token { get; set; }
}

public class RefreshTokenLoginCommandHandler : IRequestHandler<RefreshTokenLoginCommandRequest, RefreshTokenLoginCommandResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;
    private readonly AuthTokenHandler _tokenHandler;

    public RefreshTokenLoginCommandHandler(UserManager<AppUserEntity> userManager, AuthTokenHandler tokenHandler)
    {
        _userManager = userManager;
        _tokenHandler = tokenHandler;
    }

    public async Task<RefreshTokenLoginCommandResponse> Handle(RefreshTokenLoginCommandRequest request, CancellationToken cancellationToken)
    {
        // A null or empty token yields no user without querying, so it can never match a stored
        // value.
        AppUserEntity? user = string.IsNullOrEmpty(request.RefreshToken) ? null
            : await _userManager.Users.FirstOrDefaultAsync(u => u.RefreshToken == request.RefreshToken, cancellationToken);
        // The token is rejected once RefreshTokenEndDate lies before the current UTC time. Deleted
        // or inactive users are refused even with a live token.
        if (user is null || user.RefreshTokenEndDate < DateTime.UtcNow || user.RowIsDeleted || !user.RowIsActive)
            return new() { Message = "Oturum yenilenemedi, yeniden giriş yapın" };

        return new() { Succeeded = true, Message = "Oturum yenilendi", Token = await _tokenHandler.CreateAsync(user) };
    }
}
