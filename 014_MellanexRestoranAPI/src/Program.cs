/*
 * Builds and starts the restaurant web API host, which runs as a Windows service or as a plain
 * console app. Main first sets process-wide state (timestamp handling, working directory, code
 * page encodings), then registers services, controllers with global filters, OData and health
 * checks, and finally builds the app and lays out the middleware pipeline in a fixed order. Before
 * the blocking Run call it hooks process-wide exception logging, checks the data key length, and
 * starts endpoint and role seeding in the background, retrying with growing delays until it
 * succeeds or the host begins stopping.
 */
using FluentValidation.AspNetCore;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Batch;
using Microsoft.AspNetCore.ResponseCompression;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Auth.Library;
using Mellanex.Auth.Library.Extensions;
using Mellanex.Global.Error.Handling;
using Mellanex.Library.EFCore;
using Mellanex.Library.Localization;
using Mellanex.Library.Logging;
using Mellanex.Restoran.API.Middlewares;
using Mellanex.Restoran.API.TekKapi;
using Mellanex.Restoran.API.Yetkilendirme;
using Mellanex.Restoran.Application;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Infrastructure;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Restoran.Infrastructure.Lisans;
using Mellanex.Restoran.Persistence;
using Mellanex.Restoran.Persistence.OData;
using Mellanex.Restoran.Persistence.Saglik;
using Mellanex.Restoran.WebSockets;
using Microsoft.Extensions.Hosting;
using Serilog.Events;
using System.Text;
using System.Text.Json.Serialization;

public class Program {
    // Sıkıştırılan ek metin içerik türleri.
    private static readonly string[] SikistirilanTipler =
    {
        "application/json",
        "application/problem+json",
        "text/plain",
        "image/svg+xml"
    };

    static void Main(string[] args){
        // PostgreSQL zaman damgası davranışı ilk kullanımdan önce kurulur.
        NpgsqlZamanDamgasiAyari.Uygula();

        // Hizmet içinde dosyaların çalışma klasöründen okunması garanti edilir.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);

        // Kod sayfası kodlamaları (ör. windows-1254) kaydedilir.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);

        // Lisans iptal kaydı klasörü yapılandırmadan ayarlanır.
        LisansIptalKaydi.KayitKlasoru = builder.Configuration["Lisans:KayitKlasoru"];

        // Windows hizmeti olarak çalışır; terminalden geliştirme modunda normal uygulama gibi ayağa kalkar
        builder.Host.UseWindowsService(secenekler =>
        {
            secenekler.ServiceName = "MellanexRestoranApi";
        });

        // Arka plan hizmetlerindeki hatalar host'u durdurmaz.
        builder.Services.Configure<HostOptions>(secenekler =>
        {
            // With Ignore, a hosted service such as AuthSemaServisi or IlkKullaniciServisi that
            // throws simply ends, while the web host keeps serving requests.
            secenekler.BackgroundServiceExceptionBehavior =
                BackgroundServiceExceptionBehavior.Ignore;
        });

        // Ortama özel ayar dosyası ve ortam değişkenleri eklenir.
        builder.Configuration
            .AddJsonFile($"appsettings.{builder.Environment.EnvironmentName}.json", optional: true)
            .AddEnvironmentVariables();

        // Yanıt gövdeleri HTTPS dahil Brotli/Gzip ile sıkıştırılır.
        builder.Services.AddResponseCompression(secenekler =>
        {
            secenekler.EnableForHttps = true;
            secenekler.Providers.Add<BrotliCompressionProvider>();
            secenekler.Providers.Add<GzipCompressionProvider>();
            // The extra types are appended to the framework defaults; assigning SikistirilanTipler
            // alone would drop every default type from compression.
            secenekler.MimeTypes = ResponseCompressionDefaults.MimeTypes
                .Concat(SikistirilanTipler);
        });

        // HttpContext erişimi eklenir.
        builder.Services.AddHttpContextAccessor();

        // Yerelleştirme servisleri eklenir.
        builder.Services.AddMellanexLocalization(typeof(Program));

        // EF Core yardımcı servisleri eklenir.
        builder.Services.AddZemellanexsoftEFCore();

        // Restoran projesine özel istisna yakalayıcıları eklenir.
        builder.Services.AddRestoranExceptionHandlers();

        // Ortak istisna yakalayıcıları eklenir.
        builder.Services.AddMellanexExceptionHandlers();

        // Kimlik doğrulama ve yetkilendirme servisleri kaydedilir.
        builder.Services.AddMellanexAuthServices(builder.Configuration, typeof(Program));

        // Parola kuralları gevşetilir.
        builder.Services.Configure<IdentityOptions>(options =>
        {
            options.Password.RequireUppercase = false;
            options.Password.RequireNonAlphanumeric = false;
            options.Password.RequireDigit = false;
            options.Password.RequireLowercase = false;
            // With every character-class rule off and a minimum length of 1, any non-empty
            // password passes these checks.
            options.Password.RequiredLength = 1;
            options.Password.RequiredUniqueChars = 1;
        });

        // Serilog ile loglama eklenir.
        builder.Services.AddMellanexLogging(builder.Configuration, "log", "PostgreSQL", "serilogs",
            LogEventLevel.Information, LogEventLevel.Warning);
        
        // Veritabanı bağlantısı eklenir
        builder.Services.AddPersistenceServices(builder.Configuration);

        // Altyapı servisleri kaydedilir.
        builder.Services.AddInfrastructureServices();

        // Uygulama katmanı servisleri eklenir.
        builder.Services.AddApplicationServices();

        // Soket servisleri eklenir.
        builder.Services.AddSoketServisleri();

        builder.Services.AddScoped<KullaniciProfilServisi>();

        builder.Services.AddScoped<IAuthKimlikDuzenleyici, AuthKimlikDuzenleyici>();

        builder.Services.AddScoped<IAuthMusteriHazirlayici, AuthMusteriHazirlayici>();

        builder.Services.AddHostedService<AuthSemaServisi>();

        builder.Services.AddSingleton<IYetkiKatalogu, YetkiKatalogu>();
        builder.Services.AddSingleton<IOzellikKatalogu, OzellikKatalogu>();

        builder.Services.AddHostedService<IlkKullaniciServisi>();

        builder.Services.AddCors(options =>
        {
            options.AddDefaultPolicy(policy =>
            {
                // Every origin is accepted and echoed back, which is how credentials can be
                // allowed; AllowAnyOrigin cannot be combined with AllowCredentials.
                policy.SetIsOriginAllowed(_ => true)
                      .AllowAnyHeader()
                      .AllowAnyMethod()
                      .AllowCredentials();
            });
        });

        // FluentValidation ile otomatik model doğrulama eklenir.
        builder.Services.AddFluentValidationAutoValidation().AddFluentValidationClientsideAdapters();

        // Among global filters of the same kind and Order value, these run in the order added, so
        // validation precedes the single-device, permission and branch filters. OData allows
        // filter, count, select, orderby and expand under the odata prefix, caps $top at 100 and
        // accepts batch requests.
        builder.Services.AddControllers(options =>
        {
            options.Filters.Add<ValidationFilter>();
            options.Filters.Add<TekCihazOturumFilter>();
            options.Filters.Add<YetkiDenetimiFilter>();
            options.Filters.Add<SubeBaglamiFilter>();
        })
        .AddJsonOptions(options =>
        {
            options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter());
            // Enums travel as their names, and JSON property names bind regardless of letter case.
            options.JsonSerializerOptions.PropertyNameCaseInsensitive = true;
        })
        .AddOData(options => options
            .Filter()
            .Count()
            .Select()
            .OrderBy()
            .Expand()
            .SetMaxTop(100)
            .AddRouteComponents("odata", ODataHelper.GetEdmModel(), new DefaultODataBatchHandler()));

        builder.Services.AddEndpointsApiExplorer();

        // Veritabanı sağlık denetimi eklenir.
        builder.Services.AddHealthChecks()
            .AddCheck<VeritabaniSaglikKontrolu>("PostgreSQL");

        // Single-gate options are read while builder configuration is still available, then
        // applied to the built app.
        TekKapiSecenekleri tekKapi = TekKapiUzantilari.TekKapiSecenekleriniOku(builder.Configuration);

        WebApplication app = builder.Build();

        // Called before every other Use call, so its middleware sits at the front of the pipeline.
        TekKapiUzantilari.TekKapiyiKur(app, tekKapi);

        app.UseResponseCompression();

        // ODataQuery Request; both must run before routing so that their rewritten requests are routed
        app.UseODataQueryRequest();
        app.UseODataBatching();

        app.UseRouting();

        // Runs once, synchronously, from the root service provider, before app.Run starts
        // accepting requests.
        app.Services.GetRequiredService<LisansDurumServisi>().Yenile();

        app.UseMellanexLogging();

        app.UseSwagger();
        app.UseSwaggerUI();

        app.UseMellanexLocalization();

        // CORS comes before the license check, so preflight requests that CORS answers directly
        // never reach it.
        app.UseCors();

        app.UseLisansKontrolu();

        app.UseWebSockets();

        // authentication ile kullanıcı kimliği doğrulanır
        app.UseAuthentication();

        // Placed between authentication and authorization, it sees the authenticated user but runs
        // whether or not authorization would later succeed.
        app.UseMiddleware<SenkronTetikMiddleware>();

        // authorization ile kullanıcının yetkisi var mı kontrol edilir
        app.UseAuthorization();

        // It wraps only the components added after it, so it handles exceptions from controllers,
        // health checks and socket endpoints, not from the middleware above.
        app.UseExceptionHandler();
        
        app.MapControllers();

        app.MapHealthChecks("/health");

        app.MapSoketUcNoktalari();

        UnutulanGorevGuvencesi(app);
        AnahtarHazirlik(app);
        // Not awaited, so app.Run starts serving at once; the seeding method runs on this thread
        // only until its first await.
        _ = SeedleriBasat(app);
        app.Run();
    }

    /// <summary>
    /// Only logs at Critical level and lets startup continue. A 44-character base64 value decodes
    /// to 32 bytes and passes; a 24-character one decodes to 16 and is logged.
    /// </summary>
    internal static void AnahtarHazirlik(WebApplication uygulama)
    {
        if (AnahtarBaytSayisi(uygulama.Configuration["Guvenlik:VeriAnahtari"]) == 32)
            return;

        uygulama.Services.GetRequiredService<ILoggerFactory>()
            .CreateLogger("Baslangic")
            .LogCritical("Guvenlik:VeriAnahtari 32 baytlik base64 degil; hassas alan yazan her istek hata verecek");
    }

    /// <summary>
    /// Missing, blank and malformed base64 values all yield 0, so each is treated like a key of the
    /// wrong length.
    /// </summary>
    internal static int AnahtarBaytSayisi(string? deger)
    {
        if (string.IsNullOrWhiteSpace(deger))
            return 0;

        try
        {
            return Convert.FromBase64String(deger).Length;
        }
        catch (FormatException)
        {
            return 0;
        }
    }

    internal static void UnutulanGorevGuvencesi(WebApplication uygulama)
    {
        ILogger gunluk = uygulama.Services.GetRequiredService<ILoggerFactory>().CreateLogger("Baslangic");

        // SetObserved marks the faulted task as handled, so the exception is logged as a warning
        // and not raised again.
        TaskScheduler.UnobservedTaskException += (_, olay) =>
        {
            olay.SetObserved();
            gunluk.LogWarning(olay.Exception, "Gözlenmemiş görev hatası yutuldu");
        };

        // This handler can only log; the runtime still terminates the process after an unhandled
        // exception.
        AppDomain.CurrentDomain.UnhandledException += (_, olay) =>
            gunluk.LogCritical(olay.ExceptionObject as Exception, "Yakalanmamış hata");
    }

    internal static async Task SeedleriBasat(WebApplication uygulama)
    {
        ILogger gunluk = uygulama.Services.GetRequiredService<ILoggerFactory>().CreateLogger("Baslangic");
        TimeSpan bekleme = TimeSpan.FromSeconds(2);
        TimeSpan enCokBekleme = TimeSpan.FromSeconds(30);

        // Retries until one full pass succeeds or shutdown begins; the first attempt runs with no
        // delay.
        while (!uygulama.Lifetime.ApplicationStopping.IsCancellationRequested)
        {
            try
            {
                // The four seed steps run in this order, and a failure in any of them restarts the
                // whole sequence from the first step on the next pass.
                await uygulama.SeedEndpoints();
                await RolUcYetkileriSeeder.RolUcYetkileriniSeedle(uygulama);
                await RolYetkiSeeder.RolYetkileriniSeedle(uygulama);
                await RolYetkiSeeder.VarsayilanRolleriSeedle(uygulama);
                gunluk.LogInformation("Uç nokta ve rol yetkileri seedlendi");
                break;
            }
            catch (Exception hata)
            {
                gunluk.LogWarning(hata, "Uç nokta seedi yapılamadı, veritabanı beklenecek");
            }

            try
            {
                // The delay is tied to ApplicationStopping, so shutdown cancels the wait and the
                // loop exits with no further attempt.
                await Task.Delay(bekleme, uygulama.Lifetime.ApplicationStopping);
            }
            catch (OperationCanceledException)
            {
                break;
            }

            // The delay doubles but is capped: 2, 4, 8, 16, then 30 seconds, since 16 + 16 = 32
            // exceeds 30, and 30 thereafter.
            bekleme = bekleme + bekleme > enCokBekleme ? enCokBekleme : bekleme + bekleme;
        }
    }
}
