/*
 * Registers the two cari services as scoped, so each dependency-injection scope gets one instance
 * of each.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Cari modülü: cari kartı ve cari hesap servisleri.</summary>
public static class CariModulKaydi
{
    public static IServiceCollection AddCariModulu(this IServiceCollection services)
    {
        services.AddScoped<ICariService, CariService>();
        services.AddScoped<ICariHesapServisi, CariHesapServisi>();
        // Returning the same collection lets the caller chain other module registrations.
        return services;
    }
}
