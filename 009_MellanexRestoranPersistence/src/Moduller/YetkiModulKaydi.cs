/*
 * Registers the in-memory cache and three scoped service pairs for this module.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

public static class YetkiModulKaydi
{
    public static IServiceCollection AddYetkiModulu(this IServiceCollection services)
    {
        // AddMemoryCache adds IMemoryCache with TryAdd, so calling it again from other modules
        // leaves a single singleton cache.
        services.AddMemoryCache();
        services.AddScoped<IYetkiServisi, YetkiServisi>();
        services.AddScoped<IYetkiOnayServisi, YetkiOnayServisi>();
        services.AddScoped<IRolTanimiSeedServisi, RolTanimiSeedServisi>();

        return services;
    }
}
