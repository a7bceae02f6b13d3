/*
 * Registers the restaurant infrastructure with the dependency injection container through two
 * extension methods on IServiceCollection. One adds exception handlers in a fixed order. The other
 * wires singletons, scoped services, named HTTP clients, hosted background services and a daily
 * Quartz job. Nothing is built until the provider is built. Registration order still matters
 * wherever one interface gets several implementations: resolving IEnumerable of that interface
 * yields them in registration order, while a single resolve returns the last one.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quartz;
using Mellanex.Restoran.Infrastructure.ExceptionHandlers;
using Mellanex.Restoran.Infrastructure.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Infrastructure.Yazdirma;
using Mellanex.Restoran.Infrastructure.Guvenlik;
using Mellanex.Restoran.Application.Abstractions.Guvenlik;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Infrastructure.MobilKopru;
using Mellanex.Restoran.Infrastructure.SubeKoprusu;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Infrastructure.Doviz;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Infrastructure.QrMenu;
using Mellanex.Restoran.Application.Abstractions.EDonusum;
using Mellanex.Restoran.Infrastructure.EDonusum;
using Mellanex.Restoran.Infrastructure.PazarYeri;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Infrastructure.Marka;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Infrastructure.Bildirim;
using Mellanex.Restoran.Infrastructure.Guncelleme;

namespace Mellanex.Restoran.Infrastructure;

public static class ServiceRegistiration
{
    /// <summary>
    /// ASP.NET Core tries registered IExceptionHandler instances in registration order and stops at
    /// the first that returns true, so a handler placed earlier in this list takes precedence over
    /// the later ones.
    /// </summary>
    public static void AddRestoranExceptionHandlers(this IServiceCollection services)
    {
        // Sıra önemli: önce spesifik alanlara bakan işleyiciler, sonra genel VeriCakismasi bekçisi.
        services.AddExceptionHandler<KimlikDogrulamaExceptionHandler>();
        services.AddExceptionHandler<QrMenuSunucuExceptionHandler>();
        services.AddExceptionHandler<VeriCakismasiExceptionHandler>();
    }

    public static void AddInfrastructureServices(this IServiceCollection services)
    {
        
        services.AddSingleton<IHassasVeriKoruyucu, AesGcmHassasVeriKoruyucu>();

        // Mobil Köprü: yayıncı + tünel servisi.
        services.AddSingleton<IMobilKopruYayinci, MobilKopruYayinci>();
        // Consumers must ask IHttpClientFactory for this exact name; an unregistered name still
        // yields a client, but with default settings and no error.
        services.AddHttpClient("MobilKopruTunelServisi"); // tünelde api-çağrısı
        services.AddHostedService<MobilKopruTunelServisi>();

        // Müdür Köprüsü: bkz. MudurKopruTunelServisi.
        services.AddHostedService<MudurKopruTunelServisi>();

        // Şube köprüsü: gruptaki şubeler bu tünelle grubu oluşturan şubeye ulaşır.
        services.AddHttpClient("sube-koprusu");
        services.AddHostedService<SubeKoprusuTunelServisi>();

        // Registering the filters lets the container build them with their own dependencies;
        // scoped means one instance per request scope.
        services.AddScoped<ValidationFilter>();
        services.AddScoped<TekCihazOturumFilter>();
        services.AddScoped<SubeBaglamiFilter>();
        services.AddHttpClient("TrendyolGoAdaptoru");
        services.AddHttpClient("YemeksepetiAdaptoru");
        // Both adapters come back together, in this order, when IEnumerable<IPazarYeriAdaptoru> is
        // resolved, while a single IPazarYeriAdaptoru resolve returns YemeksepetiAdaptoru.
        services.AddScoped<IPazarYeriAdaptoru, TrendyolGoAdaptoru>();
        services.AddScoped<IPazarYeriAdaptoru, YemeksepetiAdaptoru>();
        // This concrete registration is separate from the interface one above, so within one scope
        // it produces a different instance from the Yemeksepeti adapter in the enumerable.
        services.AddScoped<YemeksepetiAdaptoru>();
        services.AddSingleton<PazarYeriOtomasyonu>();

        services.AddHttpClient("GuncellemeUygulayici");
        // As a singleton, the update state outlives each scoped GuncellemeUygulayici and is shared
        // across requests.
        services.AddSingleton<GuncellemeDurumu>();
        services.AddScoped<GuncellemeUygulayici>();

        services.AddSingleton<IGuncellemeYoneticisi, GuncellemeYoneticisi>();
        services.AddSingleton<IstemciKurulumKaynagi>();
        // Hosted services are started in registration order when the host starts.
        services.AddHostedService<SurumDuyuruServisi>();
        services.AddHostedService<PazarYeriSenkronServisi>();
        services.AddHttpClient("tcmb");
        services.AddSingleton<IKurServisi, KurServisi>();

        // QR sipariş / QR menü: sunucu istemcisi + görsel dönüştürücü + arka plan servisleri
        services.AddHttpClient("QrMenuSunucusu");
        services.AddSingleton<IQrGorselDonusturucu, QrGorselDonusturucu>();
        services.AddScoped<IQrMenuSunucuIstemcisi, QrMenuSunucuIstemcisi>();
        services.AddHostedService<QrMenuDinlemeServisi>();
        services.AddHostedService<QrKampanyaYayinServisi>();

        //IYaziciAktarici desteği (TCP 9100 / Windows / COM / LPT) yeni iletişim tipi buraya
        //yeni sınıfla kaydedilir, kim kullanıyorsa ona dokunmaz
        services.AddSingleton<IYaziciAktarici, TcpYaziciAktarici>();
        services.AddSingleton<IYaziciAktarici, WindowsYaziciAktarici>();
        services.AddSingleton<IYaziciAktarici, ComYaziciAktarici>();
        services.AddSingleton<IYaziciAktarici, LptYaziciAktarici>();
        services.AddSingleton<IYaziciAktariciSecici, YaziciAktariciSecici>();

        // e-Belge
        services.AddSingleton<IMaliMuhurSaglayici, MaliMuhurSaglayici>();
        services.AddSingleton<IGibGecidi, GibGecidiStub>();
        // Same multi-registration rule: the enumerable holds both providers, and a single resolve
        // returns MellanexEBelgeSaglayici.
        services.AddScoped<IEBelgeSaglayici, TestEBelgeSaglayici>();
        services.AddScoped<IEBelgeSaglayici, MellanexEBelgeSaglayici>();
        services.AddScoped<IEBelgeSaglayiciSecici, EBelgeSaglayiciSecici>();

        services.AddSingleton<IYaziciTarayici, WindowsYaziciTarayici>();

        //marka görevinin tetiklenmesi sonucunda siteyi ve sistemi markalayıcak olan servis

        services.AddSingleton<IMarkaUygulayici, MarkaGoreviTetikleyici>();

        services.AddSingleton<ILisansAnahtarKaynagi, LisansAnahtarKaynagi>();

        services.AddSingleton<ISubeLisansDogrulayici, SubeLisansDogrulayici>();

        // Concrete tip tek örnek (singleton) kaydedilir, arayüzler aynı örneğe çözülür.
        services.AddSingleton<LisansDurumServisi>();
        // The factory forwarding is what keeps one shared instance;
        // AddSingleton<ILisansModulDenetleyici, LisansDurumServisi>() would create a second
        // instance with its own separate state.
        services.AddSingleton<ILisansModulDenetleyici>(saglayici => saglayici.GetRequiredService<LisansDurumServisi>());
        services.AddSingleton<ILisansSlugKaynagi>(saglayici => saglayici.GetRequiredService<LisansDurumServisi>());

        services.AddSingleton<ILisansAnahtarYazici, LisansAnahtarYazici>();


        // The configure callback runs each time this named client is created, so the address is
        // read from configuration then rather than at registration.
        services.AddHttpClient("LisansProfili", (saglayici, istemci) =>
        {
            var config = saglayici.GetRequiredService<IConfiguration>();
            var adres = config["Lisans:SunucuAdresi"];
            // A missing, empty or whitespace Lisans:SunucuAdresi falls back to the built-in
            // default address; a value that is not an absolute URI makes the Uri constructor throw
            // when the client is created.
            istemci.BaseAddress = new Uri(string.IsNullOrWhiteSpace(adres)
                ? "https://lisans-sunucusu.example"
                : adres);
            // Requests that take longer than 20 seconds are cancelled with a
            // TaskCanceledException.
            istemci.Timeout = TimeSpan.FromSeconds(20);
        });
        services.AddSingleton<IIsletmeProfilKaynagi, IsletmeProfilServisi>();

        services.AddSingleton<ILisansSinyalIsleyici, LisansSinyalIsleyici>();
        services.AddHostedService<LisansAskiDenetimServisi>();

        // Lisans etkinleştirme: kurulum kimliği + etkinleştirme kaydı.
        services.AddSingleton(saglayici => new KurulumKimligiKaynagi(
            saglayici.GetRequiredService<IConfiguration>(),
            saglayici.GetRequiredService<ILogger<KurulumKimligiKaynagi>>()));
        // EtkinlestirmeKaydi is built through its static Varsayilan factory from the same
        // singleton KurulumKimligiKaynagi. Both lambdas run lazily on the first resolve.
        services.AddSingleton(saglayici => EtkinlestirmeKaydi.Varsayilan(
            saglayici.GetRequiredService<KurulumKimligiKaynagi>()));
        services.AddSingleton<ILisansEtkinlestirici, LisansEtkinlestirici>();
        services.AddHostedService<EtkinlestirmeBaslangicServisi>();

        services.AddSingleton<IQrKayitBildirici, QrKayitBildirici>();
        services.AddSingleton<IQrKampanyaBildirici, QrKampanyaBildirici>();
        services.AddSingleton<IMobilKopruKayitBildirici, MobilKopruKayitBildirici>();

        // Push bildirimleri (FCM).
        services.AddSingleton<IPushBildirimServisi, FcmPushServisi>();
        // This overload configures only the HttpClient; the 15-second timeout applies to every
        // request made with this client.
        services.AddHttpClient("FcmBildirim", (istemci) =>
        {
            istemci.Timeout = TimeSpan.FromSeconds(15);
        });

        services.AddHostedService<IsletmeProfilSenkronServisi>();
        services.AddSingleton<SubeListesiSenkronServisi>();
        services.AddSingleton<ISubeListesiSenkronlayici>(saglayici =>
            saglayici.GetRequiredService<SubeListesiSenkronServisi>());
        // Passing a factory makes the host run the same singleton that ISubeListesiSenkronlayici
        // callers receive. Without it, the host would construct a second, independent instance.
        services.AddHostedService<SubeListesiSenkronServisi>(saglayici =>
            saglayici.GetRequiredService<SubeListesiSenkronServisi>());

        services.AddQuartz(quartz =>
        {
            // The job key is the class name, and the trigger must reference the same key through
            // ForJob or it has no job to fire.
            var isAnahtari = new JobKey(nameof(LisansKontrolJob));
            quartz.AddJob<LisansKontrolJob>(secenekler => secenekler.WithIdentity(isAnahtari));

            // The Quartz cron fields are seconds, minutes, hours, day-of-month, month and
            // day-of-week, so this fires once a day at 13:00:00 in the scheduler's time zone,
            // which by default is the machine's local time.
            quartz.AddTrigger(tetikleyici => tetikleyici
                .ForJob(isAnahtari)
                .WithCronSchedule("0 0 13 * * ?"));
        });
        // This hosted service starts the scheduler with the host; without it the job is registered
        // but never fires.
        services.AddQuartzHostedService();


    }
}
