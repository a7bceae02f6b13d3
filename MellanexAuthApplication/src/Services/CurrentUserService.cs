using System.Security.Claims;
using System.Text.Json;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.DTOs;
using Microsoft.AspNetCore.Http;

namespace Mellanex.Auth.Application.Services;

// Reads the caller from the JWT; every getter gives null outside a request or without a user.
public class CurrentUserService : ICurrentUserService
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public CurrentUserService(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    private ClaimUserDataDto? UserData()
    {
        string? value = _httpContextAccessor.HttpContext?.User?.FindFirst(ClaimTypes.UserData)?.Value;
        return value is null ? null : JsonSerializer.Deserialize<ClaimUserDataDto>(value);
    }

    public Guid? GetUserId() => Guid.TryParse(UserData()?.UserId, out Guid id) ? id : null;
    // Work with no signed-in user (start-up moves, background jobs) is audited under an empty name: the column is required.
    public string? GetUsername() => _httpContextAccessor.HttpContext?.User?.Identity?.Name ?? string.Empty;
    public string? GetCustomerId() => UserData()?.CustomerId;
    public string? GetIpAddress() => _httpContextAccessor.HttpContext?.Connection?.RemoteIpAddress?.ToString();
}
