/*
 * Registers the core services for dependency injection. Branch, staff, session, device, setup,
 * license, version, backup and settings services are scoped. Three hosted services run in the
 * background, one sync trigger is a singleton, and three HTTP clients are named. Hosted services
 * are singletons started by the host, so any scoped service they use must come from a scope they
 * create. The singleton trigger is one instance shared by every scope and by any hosted service
 * that takes it.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Guvenlik;
using Mellanex.Restoran.Persistence.Services;
using Mellanex.Restoran.Persistence.Senkron;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Çekirdek: şube, personel, oturum, sistem ayarı; senkron, lisans, yedek, sürüm, kurulum yardımcıları.</summary>
public static class CekirdekModulKaydi
{
    public static IServiceCollection AddCekirdekModulu(this IServiceCollection services)
    {
        // These services are registered by concrete class only, so callers must request the class
        // itself rather than an interface.
        services.AddScoped<HassasVeriGocServisi>();
        services.AddScoped<MerkezSubeGocServisi>();
        services.AddScoped<MasaBaglantiGocServisi>();
        services.AddScoped<SiraGocServisi>();
        // The host starts hosted services one after another in registration order, so
        // SemaKurulumServisi starts before BaslangicGocServisi; swapping these lines changes that
        // order.
        services.AddHostedService<SemaKurulumServisi>();
        services.AddHostedService<BaslangicGocServisi>();
        services.AddScoped<IAktifPersonelServisi, AktifPersonelServisi>();
        services.AddScoped<IOlayYayinServisi, OlayYayinServisi>();
        services.AddScoped<IAuthKullaniciServisi, AuthKullaniciServisi>();
        services.AddScoped<ISubeService, SubeService>();
        services.AddScoped<ISubeDevralmaServisi, SubeDevralmaServisi>();
        services.AddScoped<IMerkezPaylasimServisi, MerkezPaylasimServisi>();
        services.AddScoped<IGizlilikServisi, GizlilikServisi>();
        // Qualified relative to the Persistence namespace and registered by class only, so it is
        // resolvable just as this concrete type.
        services.AddScoped<Services.Paylasim.PaylasimKatalogu>();

        // Şube devralma için HTTP istemcisi.
        services.AddHttpClient("SubeDevralmaServisi");
        // Şube senkronu: merkezle veri alışverişi için istemci.
        services.AddScoped<ISubeSenkronServisi, SubeSenkronServisi>();
        // Named clients are matched by string, so renaming one here needs the same change wherever
        // CreateClient is called with that name.
        services.AddHttpClient("SubeSenkronServisi");
        // Arka planda çalışan şube senkronu.
        services.AddHostedService<SubeSenkronArkaPlanServisi>();
        // Senkronu tetiklemek için tekil tetikleyici.
        services.AddSingleton<SenkronTetikleyici>();
        services.AddScoped<IAktifSubeSaglayici, AktifSubeSaglayici>();
        services.AddScoped<IAktifCihazServisi, AktifCihazServisi>();
        services.AddScoped<IPersonelService, PersonelService>();
        services.AddScoped<IKurulumDurumServisi, KurulumDurumServisi>();
        services.AddScoped<IKurulumModulAdimlari, KurulumModulAdimlari>();
        services.AddScoped<IKurulumTuruKaynagi, KurulumTuruKaynagi>();
        services.AddScoped<IProfilServisi, ProfilServisi>();
        services.AddScoped<IArayuzTercihiServisi, ArayuzTercihiServisi>();
        services.AddScoped<IOturumServisi, OturumServisi>();
        services.AddScoped<IHatirlananKullaniciServisi, HatirlananKullaniciServisi>();
        services.AddScoped<ILisansKullanimServisi, LisansKullanimServisi>();
        services.AddScoped<ICihazService, CihazService>();
        services.AddScoped<ISurumServisi, SurumServisi>();
        services.AddScoped<IVeritabaniYedekServisi, VeritabaniYedekServisi>();
        services.AddScoped<GuncellemeOncesiYedekleyici>();
        // Fully qualified because the Services.Yedek namespace is not among this file's using
        // directives.
        services.AddScoped<IVeriYedekServisi, Mellanex.Restoran.Persistence.Services.Yedek.VeriYedekServisi>();
        services.AddScoped<ISistemAyarServisi, SistemAyarServisi>();
        // Sürüm servisi için HTTP istemcisi.
        services.AddHttpClient("SurumServisi");
        return services;
    }
}
