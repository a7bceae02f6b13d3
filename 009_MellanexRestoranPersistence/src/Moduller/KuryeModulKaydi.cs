/*
 * Registers the courier assignment and courier definition services as scoped, each resolved
 * through its interface.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Paket servisi modülü: kurye atama ve kurye tanımları.</summary>
public static class KuryeModulKaydi
{
    public static IServiceCollection AddKuryeModulu(this IServiceCollection services)
    {
        services.AddScoped<IKuryeServisi, KuryeServisi>();
        services.AddScoped<IKuryeTanimServisi, KuryeTanimServisi>();
        // Returns the same collection so module registrations can be chained.
        return services;
    }
}
