/*
 * Extension methods that register the two save interceptors as scoped services and add a DbContext
 * whose options receive the caller's provider setup plus both interceptors.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.EFCore.Interceptors;

namespace Mellanex.Library.EFCore;

public static class ServiceRegistration
{
    public static void AddZemellanexsoftEFCore(this IServiceCollection services)
    {
        // Scoped lifetime gives each scope its own audit interceptor, so it uses that scope's
        // ICurrentUserService.
        services.AddScoped<AuditInterceptor>();
        services.AddScoped<CreateAndUpdateDateInterceptor>();
    }

    public static IServiceCollection AddBelsatecDbContext<TContext>(
        this IServiceCollection services,
        Action<DbContextOptionsBuilder> configureProvider,
        ServiceLifetime contextLifetime = ServiceLifetime.Scoped)
        where TContext : DbContext
    {
        // The interceptors are resolved from the provider given to the options lambda, so both
        // must be registered, for example by AddZemellanexsoftEFCore, or GetRequiredService throws.
        services.AddDbContext<TContext>((sp, options) =>
        {
            var createAndUpdateInterceptor = sp.GetRequiredService<CreateAndUpdateDateInterceptor>();
            var auditInterceptor = sp.GetRequiredService<AuditInterceptor>();

            configureProvider(options);
            // Interceptors run in the order added, so the date interceptor's stamps and its switch
            // from Deleted to Modified are already in place when the audit interceptor reads entry
            // states; an entity that is also ITrackable is therefore audited as an Update when
            // deleted.
            options.AddInterceptors(createAndUpdateInterceptor, auditInterceptor);
        }, contextLifetime, ServiceLifetime.Scoped);

        return services;
    }
}
