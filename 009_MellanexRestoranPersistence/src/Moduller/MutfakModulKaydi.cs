/*
 * Registers the kitchen display service as scoped under its interface, one instance per
 * dependency-injection scope, and returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Mutfak ekranı (KDS) modülü.</summary>
public static class MutfakModulKaydi
{
    public static IServiceCollection AddMutfakModulu(this IServiceCollection services)
    {
        services.AddScoped<IKdsServisi, KdsServisi>();
        return services;
    }
}
