/*
 * Maps twenty-one service interfaces to their implementations, all with scoped lifetime, and
 * returns the collection for chaining. The container checks constructor dependencies only when a
 * service is first resolved, or when the provider is built if validation is on. Because of that,
 * the order of the lines here has no effect.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

public static class TanimlarModulKaydi
{
    /// <summary>
    /// Calling this twice adds duplicate registrations. A single resolution then gets the last one,
    /// while an IEnumerable injection gets both.
    /// </summary>
    public static IServiceCollection AddTanimlarModulu(this IServiceCollection services)
    {
        // Scoped services must not be injected into a singleton, or the singleton would keep one
        // instance alive past its scope.
        services.AddScoped<ISalonService, SalonService>();
        services.AddScoped<IMasaService, MasaService>();
        services.AddScoped<IMasaRezervasyonServisi, MasaRezervasyonServisi>();
        services.AddScoped<IKdsIstasyonService, KdsIstasyonService>();
        services.AddScoped<IUrunKategoriService, UrunKategoriService>();
        services.AddScoped<IUrunService, UrunService>();
        services.AddScoped<ISecenekSablonServisi, SecenekSablonServisi>();
        services.AddScoped<IKodUretimServisi, KodUretimServisi>();
        services.AddScoped<IMusteriTuruService, MusteriTuruService>();
        services.AddScoped<IRolTanimiService, RolTanimiService>();
        services.AddScoped<IUrunSecenekGrubuService, UrunSecenekGrubuService>();
        services.AddScoped<IUrunSecenekService, UrunSecenekService>();
        services.AddScoped<IUrunReceteService, UrunReceteService>();
        services.AddScoped<IKomboBilesenService, KomboBilesenService>();
        services.AddScoped<IOdemeTipiService, OdemeTipiService>();
        services.AddScoped<ITedarikciService, TedarikciService>();
        services.AddScoped<IStokKalemService, StokKalemService>();
        services.AddScoped<IYaziciService, YaziciService>();
        services.AddScoped<IOkcCihazService, OkcCihazService>();
        services.AddScoped<ITartiAyariService, TartiAyariService>();
        services.AddScoped<ISubeUrunFiyatService, SubeUrunFiyatService>();

        return services;
    }
}
