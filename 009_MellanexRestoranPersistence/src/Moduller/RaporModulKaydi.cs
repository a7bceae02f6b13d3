/*
 * Registers the report services as scoped: two by concrete class and the general one under
 * IRaporServisi.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Raporlar modülü: kokpit, analiz ve genel rapor servisleri.</summary>
public static class RaporModulKaydi
{
    public static IServiceCollection AddRaporModulu(this IServiceCollection services)
    {
        // KokpitRaporServisi and AnalizRaporServisi are resolvable only by class type, not through
        // an interface.
        services.AddScoped<KokpitRaporServisi>();
        services.AddScoped<AnalizRaporServisi>();
        services.AddScoped<IRaporServisi, RaporServisi>();
        return services;
    }
}
