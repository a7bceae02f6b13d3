/*
 * Registers the five hotel services (room type, room, guest, reservation, stay) as scoped, each
 * bound to its interface.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Otel modülü: oda tipi, oda, misafir, rezervasyon ve konaklama.</summary>
public static class OtelModulKaydi
{
    public static IServiceCollection AddOtelModulu(this IServiceCollection services)
    {
        // Order here does not affect resolution; the container builds any dependencies between
        // these services when one is requested.
        services.AddScoped<IOdaTipiServisi, OdaTipiServisi>();
        services.AddScoped<IOdaServisi, OdaServisi>();
        services.AddScoped<IMisafirServisi, MisafirServisi>();
        services.AddScoped<IRezervasyonServisi, RezervasyonServisi>();
        services.AddScoped<IKonaklamaServisi, KonaklamaServisi>();
        return services;
    }
}
