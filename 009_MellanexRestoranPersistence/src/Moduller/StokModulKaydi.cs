/*
 * Registers seven scoped interface-to-class pairs, one scoped concrete class and a hosted service
 * that the host starts and stops with the application.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;
using Mellanex.Restoran.Persistence.Services.Stok;

namespace Mellanex.Restoran.Persistence.Moduller;

public static class StokModulKaydi
{
    public static IServiceCollection AddStokModulu(this IServiceCollection services)
    {
        services.AddScoped<IStokServisi, StokServisi>();
        services.AddScoped<IStokTalepServisi, StokTalepServisi>();
        services.AddScoped<IStokTransferServisi, StokTransferServisi>();
        services.AddScoped<IStokRaporServisi, StokRaporServisi>();
        services.AddScoped<IStokAnalizServisi, StokAnalizServisi>();
        services.AddScoped<ISatinAlmaServisi, SatinAlmaServisi>();
        services.AddScoped<IStokSayimOturumServisi, StokSayimOturumServisi>();
        // Registered under its own class type, so consumers must inject SayimBildirimci itself,
        // not an interface.
        services.AddScoped<SayimBildirimci>();

        // SKT (son kullanma tarihi) takibi
        services.AddScoped<ISktTakipServisi, SktTakipServisi>();
        // Hosted services live as singletons, so this one must open its own scope to use scoped
        // services such as ISktTakipServisi.
        services.AddHostedService<SktUyariZamanlayici>();

        return services;
    }
}
