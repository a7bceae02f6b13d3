/*
 * Maps eight service interfaces to their persistence implementations with scoped lifetime, so each
 * DI scope gets one shared instance of each and consumers depend only on the interface.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

public static class SatisModulKaydi
{
    public static IServiceCollection AddSatisModulu(this IServiceCollection services)
    {
        services.AddScoped<IAdisyonServisi, AdisyonServisi>();
        services.AddScoped<IKasaOturumServisi, KasaOturumServisi>();
        services.AddScoped<IFisServisi, FisServisi>();
        services.AddScoped<IIadeServisi, IadeServisi>();
        services.AddScoped<IOdemeSaglayiciServisi, OdemeSaglayiciServisi>();
        services.AddScoped<IAramaServisi, AramaServisi>();
        services.AddScoped<IAramaAyarServisi, AramaAyarServisi>();
        services.AddScoped<IAramaCihaziService, AramaCihaziService>();

        // Returning the same collection lets the host chain this call with the other module
        // registrations.
        return services;
    }
}
