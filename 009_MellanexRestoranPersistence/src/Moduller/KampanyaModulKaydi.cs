/*
 * Registers the campaign service as scoped under its interface, one instance per
 * dependency-injection scope, and returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Kampanya modülü servisi.</summary>
public static class KampanyaModulKaydi
{
    public static IServiceCollection AddKampanyaModulu(this IServiceCollection services)
    {
        services.AddScoped<IKampanyaServisi, KampanyaServisi>();
        return services;
    }
}
