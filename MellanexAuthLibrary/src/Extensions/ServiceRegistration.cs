/*
 * Wires the auth library into a host's services in one call: the database context with its two
 * interceptors, Identity stores, JWT validation, MediatR handlers, repositories and application
 * services. The host passes a type from its own assembly. That type is kept in MellanexAuthOptions
 * for EndpointSeeder and also lets MediatR find the host's handlers. Token validation reads the
 * same Auth:Token keys that AuthTokenHandler uses to issue tokens.
 */
using System.Security.Claims;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.Repositories;
using Mellanex.Auth.Application.Services;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Auth.Persistence.Contexts;
using Mellanex.Auth.Persistence.Interceptors;
using Mellanex.Auth.Persistence.Repositories;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;

namespace Mellanex.Auth.Library.Extensions;

public static class ServiceRegistration
{
    /// <summary>
    /// Used both as the default scheme and as the JWT bearer registration name, so authentication
    /// without a named scheme validates these tokens.
    /// </summary>
    public const string Scheme = "Mellanex";

    /// <summary>
    /// AuthDbContext on Npgsql (Auth:ConnectionString; schema from AuthDbContext, "auth"), Identity with Guid keys,
    /// the "Mellanex" JWT scheme (Auth:Token:*), MediatR over the Auth handlers and the given type's assembly, Swagger.
    /// </summary>
    public static IServiceCollection AddMellanexAuthServices(this IServiceCollection services, IConfiguration configuration, Type type)
    {
        // Kept as a singleton so that EndpointSeeder can read ProgramType from the root provider
        // at start-up.
        services.AddSingleton(new MellanexAuthOptions { ProgramType = type });
        services.AddHttpContextAccessor();

        // The interceptors are scoped and resolved through the provider passed to the options
        // lambda, so each context gets interceptors from its own scope.
        services.AddScoped<AuthDbCreateAndUpdateDateInterceptor>();
        services.AddScoped<AuthDbAuditInterceptor>();
        services.AddDbContext<AuthDbContext>((sp, options) => options
            .UseNpgsql(configuration["Auth:ConnectionString"])
            .AddInterceptors(sp.GetRequiredService<AuthDbCreateAndUpdateDateInterceptor>(), sp.GetRequiredService<AuthDbAuditInterceptor>()));

        // AddIdentityCore provides UserManager without cookie sign-in, and AddRoles supplies the
        // RoleManager<AppRole> that the role queries and services use.
        services.AddIdentityCore<AppUser>()
            .AddRoles<AppRole>()
            .AddEntityFrameworkStores<AuthDbContext>()
            .AddDefaultTokenProviders();

        // Validation mirrors AuthTokenHandler: the same issuer, audience and signing key. Lifetime
        // checks allow the library's default five-minute clock skew. NameClaimType makes
        // User.Identity.Name the user-name claim that CurrentUserService.GetUsername returns.
        services.AddAuthentication(options => options.DefaultScheme = Scheme)
            .AddJwtBearer(Scheme, options => options.TokenValidationParameters = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidateAudience = true,
                ValidateLifetime = true,
                ValidateIssuerSigningKey = true,
                ValidIssuer = configuration["Auth:Token:Issuer"],
                ValidAudience = configuration["Auth:Token:Audience"],
                IssuerSigningKey = AuthTokenHandler.SigningKey(configuration),
                NameClaimType = ClaimTypes.Name
            });
        services.AddAuthorization();

        // Handlers are found in the assembly holding AuthTokenHandler, which also holds this
        // library's query handlers, and in the host's assembly.
        services.AddMediatR(c => c.RegisterServicesFromAssemblies(typeof(AuthTokenHandler).Assembly, type.Assembly));

        // Open generic registrations give any entity type a read and a write repository.
        services.AddScoped(typeof(IReadRepository<>), typeof(ReadRepository<>));
        services.AddScoped(typeof(IWriteRepository<>), typeof(WriteRepository<>));
        services.AddScoped<ICustomerReadRepository, CustomerReadRepository>();
        services.AddScoped<ICurrentUserService, CurrentUserService>();
        services.AddScoped<IUserService, UserService>();
        services.AddScoped<IRoleService, RoleService>();
        services.AddScoped<IAuthorizationEndpointService, AuthorizationEndpointService>();
        services.AddScoped<AuthTokenHandler>();

        services.AddSwaggerGen();
        return services;
    }
}

public class MellanexAuthOptions
{
    public Type ProgramType { get; set; }
}
