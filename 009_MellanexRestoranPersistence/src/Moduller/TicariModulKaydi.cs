/*
 * Maps thirty service interfaces to their persistence implementations with scoped lifetime, the
 * largest of the module registrations. No entry depends on registration order, since the container
 * builds each instance only when it is first requested within a scope. The method adds nothing but
 * these pairs and returns the collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

public static class TicariModulKaydi
{
    /// <summary>
    /// An implementation here whose constructor takes an interface registered by another module
    /// resolves only if that module's Add method is also called before the service provider is
    /// built.
    /// </summary>
    public static IServiceCollection AddTicariModulu(this IServiceCollection services)
    {
        // Scoped instances are shared within one scope, so two services resolved in the same
        // request that both take IKasaServisi receive the same object.
        services.AddScoped<ITicariBelgeServisi, TicariBelgeServisi>();
        services.AddScoped<IEBelgeServisi, EBelgeServisi>();
        services.AddScoped<IKontorServisi, KontorServisi>();
        services.AddScoped<IBankaServisi, BankaServisi>();
        services.AddScoped<IBankaHareketServisi, BankaHareketServisi>();
        services.AddScoped<IKasaServisi, KasaServisi>();
        services.AddScoped<IKasaHareketServisi, KasaHareketServisi>();
        services.AddScoped<IDemirbasServisi, DemirbasServisi>();
        services.AddScoped<IDemirbasSayimiServisi, DemirbasSayimiServisi>();
        services.AddScoped<IDepoServisi, DepoServisi>();
        services.AddScoped<IMarkaServisi, MarkaServisi>();
        services.AddScoped<IOlcuBirimiServisi, OlcuBirimiServisi>();
        services.AddScoped<ICariGrupServisi, CariGrupServisi>();
        services.AddScoped<IMasrafMerkeziServisi, MasrafMerkeziServisi>();
        services.AddScoped<IHizmetServisi, HizmetServisi>();
        services.AddScoped<IModelServisi, ModelServisi>();
        services.AddScoped<IParaBirimiServisi, ParaBirimiServisi>();
        services.AddScoped<ICekSenetServisi, CekSenetServisi>();
        services.AddScoped<IHesapPlaniServisi, HesapPlaniServisi>();
        services.AddScoped<IMuhasebeFisiServisi, MuhasebeFisiServisi>();
        services.AddScoped<IGiderTuruServisi, GiderTuruServisi>();
        services.AddScoped<IGiderFisiServisi, GiderFisiServisi>();
        services.AddScoped<IVirmanServisi, VirmanServisi>();
        services.AddScoped<IPersonelAvansServisi, PersonelAvansServisi>();
        services.AddScoped<ISozlesmeServisi, SozlesmeServisi>();
        services.AddScoped<IGelirFisiServisi, GelirFisiServisi>();
        services.AddScoped<IGelirGiderRaporServisi, GelirGiderRaporServisi>();
        services.AddScoped<IServisFisiServisi, ServisFisiServisi>();
        services.AddScoped<IUretimEmriServisi, UretimEmriServisi>();
        services.AddScoped<IUretimBilesenServisi, UretimBilesenServisi>();

        return services;
    }
}
