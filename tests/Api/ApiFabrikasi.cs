using System.Security.Claims;
using MediatR;
using Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Mellanex.Tests.Kalicilik;

namespace Mellanex.Tests.Api;

[CollectionDefinition("Api")] public class ApiKoleksiyonu : ICollectionFixture<ApiFabrikasi> { }

/// <summary>Gerçek programı kendi veritabanlarında ve dış sunucu yerine geçenlere (stubs/DisSunucular) yönelik başlatır;
/// sysadmin programın giriş komutu ve cihaz oturumuyla açılır.</summary>
public sealed class ApiFabrikasi : WebApplicationFactory<Program>, IAsyncLifetime
{
    /// <summary>
    /// The trailing semicolon lets "Database=" be appended directly.
    /// </summary>
    private const string Sunucu = KalicilikVeritabani.Sunucu + ";";
    public const string CihazBasligi = "X-Cihaz-Kimligi";
    /// <summary>
    /// Twelve hex characters of a GUID give each fixture instance its own database names, e.g.
    /// "mellanex_api_test_" followed by those twelve characters.
    /// </summary>
    private readonly string _ek = Guid.NewGuid().ToString("N")[..12];
    public string RestoranDb => "mellanex_api_test_" + _ek;
    public string AuthDb => "mellanex_api_auth_" + _ek;
    public string KayitKlasoru { get; } = Directory.CreateTempSubdirectory("mellanex_api_").FullName;
    public ClaimsPrincipal Kullanici { get; private set; } = new();
    public string Jeton { get; private set; } = "";
    public string CihazKimligi { get; } = "test-" + Guid.NewGuid().ToString("N");
    public string KurDosyasi => Path.Combine(KayitKlasoru, "kurlar.txt");
    public WebApplication DisSunucu { get; private set; } = null!;
    public string DisSunucuAdresi => DisSunucu.Urls.First();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Program içerik kökünü çalışma klasörü (bin) sayar; appsettings.json oradadır.
        builder.UseContentRoot(AppContext.BaseDirectory);
        builder.UseSetting("ConnectionStrings:PostgreSQL", Sunucu + "Database=" + RestoranDb);
        builder.UseSetting("Auth:ConnectionString", Sunucu + "Database=" + AuthDb);
        builder.UseSetting("Lisans:KayitKlasoru", KayitKlasoru);
        builder.UseSetting("Doviz:TcmbAdresi", DisSunucuAdresi + "/kurlar/today.xml");
        builder.UseSetting("PazarYeri:TrendyolGoAdresi", DisSunucuAdresi + "/trendyolgo");
        builder.UseSetting("PazarYeri:YemeksepetiAdresi", DisSunucuAdresi + "/yemeksepeti");
        builder.UseSetting("Bildirim:JetonAdresi", DisSunucuAdresi + "/fcm/token");
        builder.UseSetting("Bildirim:GonderimAdresi", DisSunucuAdresi + "/fcm/v1/projects/{0}/messages:send");
        builder.UseSetting("Bildirim:ServisHesabiDosyasi", Path.Combine(AppContext.BaseDirectory, "servis-hesabi.json"));
    }

    public async Task InitializeAsync()
    {
        // Dış sunucular programdan önce boş bir loopback kapısında başlar; program ayarlarla onlara yönelir.
        DisSunucu = DisSunucular.Sunucu.Olustur(["--urls", "http://127.0.0.1:0", "--Kurlar:Dosya", KurDosyasi]);
        await DisSunucu.StartAsync();
        _ = Services;
        // The loop waits for the schema-ready flag, then for the seed marker row, then for a
        // successful sysadmin login. It checks every 500 ms for up to 120 s, and a timeout reports
        // the last login message.
        var bitis = DateTime.UtcNow.AddSeconds(120);
        LoginUserCommandResponse? giris = null;
        while (true)
        {
            if (SemaHazirlikDurumu.HazirMi)
            {
                using var k = Services.CreateScope();
                var seedBitti = await k.ServiceProvider.GetRequiredService<RestoranDbContext>().SistemAyarlari
                    .AnyAsync(a => a.Anahtar == "sistem.tohumlanan-roller");
                giris = seedBitti ? await k.ServiceProvider.GetRequiredService<IMediator>()
                    .Send(new LoginUserCommandRequest { UsernameOrEmail = "sysadmin", Password = "systemadmin" }) : null;
                if (giris?.Succeeded == true) break;
            }
            if (DateTime.UtcNow > bitis) throw new TimeoutException("Program 120 sn içinde hazır olmadı: " + giris?.Message);
            await Task.Delay(500);
        }

        // The loop only breaks when the login succeeded, so giris is set here.
        Jeton = giris.Token.AccessToken;
        // The token is validated with the program's own "Mellanex" JwtBearer options and first
        // handler. Kullanici therefore carries the claims the program itself would derive.
        var jwt = Services.GetRequiredService<IOptionsMonitor<JwtBearerOptions>>().Get("Mellanex");
        var dogrulama = await jwt.TokenHandlers[0].ValidateTokenAsync(Jeton, jwt.TokenValidationParameters);
        if (!dogrulama.IsValid) throw new InvalidOperationException("Jeton doğrulanamadı", dogrulama.Exception);
        Kullanici = new ClaimsPrincipal(dogrulama.ClaimsIdentity);

        using var kapsam = Kapsam();
        // The device session is opened through the controller inside a Kapsam scope. Any result
        // other than OkObjectResult stops the fixture.
        var sonuc = await Denetleyici<OturumlarController>(kapsam)
            .Baslat(new OturumBaslatReq { CihazKimligi = CihazKimligi, Uygulama = CihazUygulamasi.Yonetim, CihazAdi = "Test" });
        if (sonuc is not OkObjectResult) throw new InvalidOperationException("Cihaz oturumu açılamadı: " + (sonuc as ObjectResult)?.Value);
    }

    /// <summary>sysadmin'in oturum açmış isteğini taşıyan DI kapsamı (AsyncLocal: eşzamanlı çağırın).</summary>
    public IServiceScope Kapsam()
    {
        // The caller owns the scope and must dispose it. The bearer token and the device header
        // are set so code that reads the request sees what a real call would carry.
        var kapsam = Services.CreateScope();
        var baglam = new DefaultHttpContext { RequestServices = kapsam.ServiceProvider, User = Kullanici };
        baglam.Request.Headers.Authorization = "Bearer " + Jeton;
        baglam.Request.Headers[CihazBasligi] = CihazKimligi;
        kapsam.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = baglam;
        return kapsam;
    }

    public T Denetleyici<T>(IServiceScope kapsam) where T : ControllerBase
    {
        // Constructor arguments come from the scope. The ControllerContext needs the HttpContext
        // that Kapsam put on the accessor, so the scope should come from Kapsam.
        var denetleyici = ActivatorUtilities.CreateInstance<T>(kapsam.ServiceProvider);
        denetleyici.ControllerContext = new ControllerContext { HttpContext = kapsam.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext! };
        return denetleyici;
    }

    async Task IAsyncLifetime.DisposeAsync()
    {
        await base.DisposeAsync();
        await DisSunucu.DisposeAsync();
        foreach (var db in new[] { RestoranDb, AuthDb })
            await KalicilikVeritabani.KomutAsync($"DROP DATABASE IF EXISTS \"{db}\" WITH (FORCE)");
        try { Directory.Delete(KayitKlasoru, true); } catch (IOException) { }
    }
}
