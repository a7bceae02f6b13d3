/*
 * Builds the infrastructure services the way the program does, with AddInfrastructureServices on a
 * fresh ServiceCollection and an empty configuration, and checks them. The tests cover the license
 * state and module gate with no key, the rejection of a key that fails checking, the order in
 * which the key source searches folders, a TCP printer that hands receipt bytes to a local
 * listener, and the update manager refusing a package whose digest does not match. The network
 * tests listen on loopback port 0 so the OS picks a free port. The file tests work in their own
 * temp folders.
 */
using System.Net;
using System.Net.Sockets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Restoran.Infrastructure.Lisans;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace Mellanex.Tests.Altyapi;

/// <summary>013'ün servisleri, programın kurduğu gibi AddInfrastructureServices ile kurulur; lisans anahtarı yoktur.</summary>
public class AltyapiTestleri
{
    /// <summary>
    /// Each test gets its own provider and disposes it with using. The empty configuration gives
    /// the license code no key setting to read.
    /// </summary>
    private static ServiceProvider Servisler()
    {
        var servisler = new ServiceCollection();
        servisler.AddLogging();
        servisler.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        servisler.AddInfrastructureServices();
        return servisler.BuildServiceProvider();
    }

    [Fact]
    public void Anahtarsiz_lisans_gecersiz_ve_modul_kapisi_403()
    {
        using var sp = Servisler();
        var lisans = sp.GetRequiredService<LisansDurumServisi>();
        // The state is refreshed before it is read. The test then expects invalid, the
        // key-not-found reason, the Gecersiz code and no licensed modules.
        lisans.Yenile();
        Assert.Equal((false, LisansSabitleri.NedenKeyBulunamadi, LisansDurumKodu.Gecersiz), (lisans.GecerliMi, lisans.GecersizlikNedeni, lisans.Durum.Kod));
        Assert.Empty(lisans.ModulListesi);

        // A bare filter context whose RequestServices is this provider. The attribute is called
        // directly, and no request goes through MVC.
        var baglam = new AuthorizationFilterContext(
            new ActionContext(new DefaultHttpContext { RequestServices = sp }, new RouteData(), new ActionDescriptor()), []);
        // The attribute asks for every LisansModulu value. With none licensed, it must set a 403
        // ObjectResult whose MellanexResultDto carries the message below.
        new ModulKisitiAttribute(Enum.GetValues<LisansModulu>()).OnAuthorization(baglam);
        var sonuc = Assert.IsType<ObjectResult>(baglam.Result);
        Assert.Equal((403, "Bu modul lisansa dahil degil"), (sonuc.StatusCode, ((MellanexResultDto)sonuc.Value!).Msg));
    }

    [Fact]
    public void Imzasiz_anahtar_reddedilir_ve_yazilmaz()
    {
        using var sp = Servisler();
        var sonuc = sp.GetRequiredService<Mellanex.Restoran.Application.Abstractions.Lisans.ILisansAnahtarYazici>().Yaz("RBX1-ABCD-EFGH-JKLM-NPQR-STUV-WXYZ-2345-6789");
        Assert.False(sonuc.BasariliMi);
        Assert.False(string.IsNullOrWhiteSpace(sonuc.Neden));
        Assert.False(File.Exists(sonuc.Yol));
    }

    [Fact]
    public void Anahtar_kaynagi_yerleri_sirayla_okur()
    {
        // Requires the license environment variable to be unset, so only the files written below
        // can be found.
        Assert.Null(Environment.GetEnvironmentVariable(LisansSabitleri.OrtamDegiskeni));
        var kok = Directory.CreateTempSubdirectory().FullName;
        var baslangic = Directory.CreateDirectory(Path.Combine(kok, "a", "b")).FullName;
        var kaynak = new LisansAnahtarKaynagi(baslangic);
        Directory.CreateDirectory(Path.Combine(baslangic, "sunucu"));
        // The folders are laid out as root/a/b/sunucu. Only the file in root, two levels above the
        // start folder, exists, so Oku gives "UST".
        File.WriteAllText(Path.Combine(kok, "lisans.key"), "UST");
        Assert.Equal("UST", kaynak.Oku());
        // The sunucu subfolder now wins over the ancestor, and its text is trimmed of spaces and
        // the newline.
        File.WriteAllText(Path.Combine(baslangic, "sunucu", "lisans.key"), " SUNUCU \n");
        Assert.Equal("SUNUCU", kaynak.Oku());
        // A key in the start folder itself wins over both others.
        File.WriteAllText(Path.Combine(baslangic, "lisans.key"), "YEREL");
        Assert.Equal("YEREL", kaynak.Oku());
        Directory.Delete(kok, true);
    }

    [Fact]
    public async Task Tcp_yazici_fis_baytlarini_dinleyiciye_iletir()
    {
        using var sp = Servisler();
        using var dinleyici = new TcpListener(IPAddress.Loopback, 0);
        dinleyici.Start();
        var yazici = new Yazici { Id = Guid.NewGuid(), Tip = YaziciTip.Tcp, Adres = "127.0.0.1", Port = ((IPEndPoint)dinleyici.LocalEndpoint).Port };
        byte[] fis = [0x1B, 0x40, .. "Adisyon 12\n"u8.ToArray(), 0x1D, 0x56, 0x00];
        // CopyToAsync reads until the stream ends, so this task only finishes once the sending
        // side closes its connection.
        var alinan = Task.Run(async () =>
        {
            using var baglanti = await dinleyici.AcceptTcpClientAsync();
            using var bellek = new MemoryStream();
            await baglanti.GetStream().CopyToAsync(bellek);
            return bellek.ToArray();
        });

        await sp.GetRequiredService<IYaziciAktariciSecici>().GonderAsync(yazici, fis);

        // The 10 s limit turns a sender that never closes into a timeout failure instead of a hung
        // test.
        Assert.Equal(fis, await alinan.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task Guncelleme_ozeti_tutmayan_paketi_reddeder()
    {
        var kok = Directory.CreateTempSubdirectory().FullName;
        // The update root is taken from a process-wide environment variable. It is set before the
        // services are built and cleared at the end.
        Environment.SetEnvironmentVariable(GuncellemeSabitleri.KokKlasorDegiskeni, kok);
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        await using var sunucu = builder.Build();
        sunucu.MapGet("/paket.zip", () => Results.Bytes(new byte[] { 1, 2, 3, 4 }));
        await sunucu.StartAsync();
        // With port 0, the real address is read from the server after it has started.
        var adres = sunucu.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        using var sp = Servisler();
        var yonetici = sp.GetRequiredService<IGuncellemeYoneticisi>();

        // The test expects the digest check to fail for the four served bytes. Baslat returning
        // true only means the work started.
        Assert.True(yonetici.Baslat("9.9.9", adres + "/paket.zip", new string('0', 64)));
        // Polls every 50 ms, at most 200 times (about 10 s), while the update is still running.
        for (var i = 0; yonetici.SuruyorMu && i < 200; i++) await Task.Delay(50);

        var durum = yonetici.Durum();
        Assert.Equal((GuncellemeAsamasi.Hata, GuncellemeSabitleri.PaketDogrulanamadi), (durum.Asama, durum.Hata));
        // A package that fails the check must leave no "paket" folder under the update folder.
        Assert.False(Directory.Exists(Path.Combine(kok, GuncellemeSabitleri.GuncellemeKlasoru, "paket")));
        Environment.SetEnvironmentVariable(GuncellemeSabitleri.KokKlasorDegiskeni, null);
        Directory.Delete(kok, true);
    }
}
