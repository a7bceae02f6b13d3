/*
 * Registers the marketplace settings service and the marketplace order service as scoped, each
 * bound to its interface, and returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Pazar yeri modülü: entegrasyon ayarı ve sipariş alma.</summary>
public static class PazarYeriModulKaydi
{
    public static IServiceCollection AddPazarYeriModulu(this IServiceCollection services)
    {
        services.AddScoped<IPazarYeriAyarService, PazarYeriAyarService>();
        services.AddScoped<IPazarYeriSiparisServisi, PazarYeriSiparisServisi>();
        return services;
    }
}
