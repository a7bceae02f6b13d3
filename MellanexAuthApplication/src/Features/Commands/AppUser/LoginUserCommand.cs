/*
 * Logs a user in. It finds the account by user name, then by email, checks its state and password,
 * and on success asks AuthTokenHandler for a Token.
 */
using MediatR;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Application.Services;
using Microsoft.AspNetCore.Identity;
using AppUserEntity = Mellanex.Auth.Domain.Entities.Identity.AppUser;

namespace Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;

public class LoginUserCommandRequest : IRequest<LoginUserCommandResponse>
{
    public string UsernameOrEmail { get; set; }
    public string Password { get; set; }
}

public class LoginUserCommandResponse : CommandResult
{
    public Token Token { get; set; }
}

public class LoginUserCommandHandler : IRequestHandler<LoginUserCommandRequest, LoginUserCommandResponse>
{
    private readonly UserManager<AppUserEntity> _userManager;
    private readonly AuthTokenHandler _tokenHandler;

    public LoginUserCommandHandler(UserManager<AppUserEntity> userManager, AuthTokenHandler tokenHandler)
    {
        _userManager = userManager;
        _tokenHandler = tokenHandler;
    }

    public async Task<LoginUserCommandResponse> Handle(LoginUserCommandRequest request, CancellationToken cancellationToken)
    {
        // The same input is tried as a user name first and looked up as an email only if no user
        // has that name; null input becomes an empty string.
        AppUserEntity? user = await _userManager.FindByNameAsync(request.UsernameOrEmail ?? "")
            ?? await _userManager.FindByEmailAsync(request.UsernameOrEmail ?? "");
        // Every failure (unknown, deleted, inactive or wrong password) gets the same message. The
        // password is checked only after the other tests pass.
        if (user is null || user.RowIsDeleted || !user.RowIsActive || !await _userManager.CheckPasswordAsync(user, request.Password ?? ""))
            return new() { Message = "Kullanıcı adı veya şifre hatalı" };

        return new() { Succeeded = true, Message = "Giriş başarılı", Token = await _tokenHandler.CreateAsync(user) };
    }
}
