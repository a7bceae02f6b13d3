/*
 * Issues a signed JWT access token and a random refresh token for a user, then stores the refresh
 * token and its end date on the user through UserManager. SigningKey is shared with the JWT bearer
 * setup in ServiceRegistration, so issuing and validation use one key, issuer and audience.
 */
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Mellanex.Auth.Application.DTOs;
using Mellanex.Auth.Domain.Entities.Identity;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace Mellanex.Auth.Application.Services;

// Settings: Auth:Token:Issuer, Audience, SecurityKey, AccessTokenMinutes, RefreshTokenMinutes.
public class AuthTokenHandler
{
    private readonly IConfiguration _configuration;
    private readonly UserManager<AppUser> _userManager;

    public AuthTokenHandler(IConfiguration configuration, UserManager<AppUser> userManager)
    {
        _configuration = configuration;
        _userManager = userManager;
    }

    /// <summary>
    /// The key is the UTF-8 bytes of Auth:Token:SecurityKey. HMAC-SHA256 in Microsoft.IdentityModel
    /// rejects keys under 256 bits, so the setting needs at least 32 bytes.
    /// </summary>
    public static SymmetricSecurityKey SigningKey(IConfiguration configuration)
        => new(Encoding.UTF8.GetBytes(configuration["Auth:Token:SecurityKey"]));

    // Issues the access token (nbf = issue time) and stores a new refresh token on the user.
    public async Task<Token> CreateAsync(AppUser user)
    {
        // One timestamp feeds NotBefore, IssuedAt and Expires, so the token's times agree with
        // each other and with Token.Expiration.
        DateTime now = DateTime.UtcNow;
        // The refresh token is 32 bytes from the cryptographic random generator, base64-encoded to
        // 44 characters. The access lifetime defaults to 60 minutes when the setting is absent.
        Token token = new()
        {
            Expiration = now.AddMinutes(_configuration.GetValue("Auth:Token:AccessTokenMinutes", 60)),
            RefreshToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32))
        };
        // Name carries the user name, which the bearer scheme maps to User.Identity.Name. UserData
        // carries the user and customer ids as JSON, which CurrentUserService parses back.
        token.AccessToken = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = _configuration["Auth:Token:Issuer"],
            Audience = _configuration["Auth:Token:Audience"],
            NotBefore = now,
            IssuedAt = now,
            Expires = token.Expiration,
            SigningCredentials = new SigningCredentials(SigningKey(_configuration), SecurityAlgorithms.HmacSha256),
            Subject = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, user.UserName),
                new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()),
                new Claim(ClaimTypes.UserData, JsonSerializer.Serialize(new ClaimUserDataDto { UserId = user.Id.ToString(), CustomerId = user.CustomerId.ToString() }))
            })
        });

        user.RefreshToken = token.RefreshToken;
        // The refresh window starts when the access token expires. Issued at 12:00 with the
        // defaults, the access token ends at 13:00 and the refresh token at 13:00 a day later.
        user.RefreshTokenEndDate = token.Expiration.AddMinutes(_configuration.GetValue("Auth:Token:RefreshTokenMinutes", 1440));
        // Saving the user persists the new refresh token over any earlier one, so only the latest
        // one issued is stored.
        await _userManager.UpdateAsync(user);
        return token;
    }
}
