using System.Net;
using System.Security.Claims;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.Services;
using Mellanex.Library.EFCore;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Infrastructure;
using Mellanex.Restoran.Persistence;
using Mellanex.Restoran.Persistence.Saglik;
using Mellanex.Restoran.WebSockets;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

// 014's permission catalogue scans 014's controllers; until 014 compiles the catalogue is empty (these paths never read it).
internal sealed class BosYetkiKatalogu : IYetkiKatalogu
{
    public IReadOnlyList<YetkiTanimRes> Tanimlar => [];
    public IReadOnlyDictionary<PersonelRol, string[]> Varsayilanlar => new Dictionary<PersonelRol, string[]>();
    public string KodCoz(string menu, string islem) => $"{menu}.{islem}";
}

/// <summary>009 as Program registers it (see KalicilikVeritabani) plus Program's IYetkiKatalogu, on a fresh database.</summary>
public sealed class SatisVeritabani : IAsyncLifetime
{
    private readonly string _ad = $"mellanex_satis_test_{Guid.NewGuid():N}";
    public ServiceProvider Servisler { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        NpgsqlZamanDamgasiAyari.Uygula();
        var ayarlar = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:PostgreSQL"] = $"{KalicilikVeritabani.Sunucu};Database={_ad}",
            ["Guvenlik:VeriAnahtari"] = "AAECAwQFBgcICQoLDA0ODxAREhMUFRYXGBkaGxwdHh8="
        }).Build();
        var s = new ServiceCollection();
        s.AddSingleton<IConfiguration>(ayarlar);
        s.AddLogging();
        s.AddHttpContextAccessor();
        s.AddMellanexLocalization(typeof(SatisVeritabani));
        s.AddZemellanexsoftEFCore();
        s.AddScoped<ICurrentUserService, CurrentUserService>();
        s.AddPersistenceServices(ayarlar);
        s.AddInfrastructureServices();
        s.AddSoketServisleri();
        s.AddSingleton<IYetkiKatalogu, BosYetkiKatalogu>();
        Servisler = s.BuildServiceProvider();
        using var kapsam = KalicilikVeritabani.Kapsam(Servisler);
        await kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>().Database.EnsureCreatedAsync();
        await kapsam.ServiceProvider.GetRequiredService<IAktifSubeSaglayici>().VarsayilanSubeIdGetirAsync();
    }

    public async Task DisposeAsync()
    {
        await Servisler.DisposeAsync();
        await KalicilikVeritabani.KomutAsync($"DROP DATABASE IF EXISTS \"{_ad}\" WITH (FORCE)");
    }
}

/// <summary>The merged KasaOturumServisi and AdisyonServisi paths, as a cashier on a POS device (no licence key: opening a ticket is refused).</summary>
public class BirlesikSatisTestleri(SatisVeritabani vt) : IClassFixture<SatisVeritabani>
{
    private sealed record Ortam(IServiceScope Kapsam, RestoranDbContext Ctx, Guid PersonelId, Urun Cay, Urun Tost, OdemeTipi Nakit);

    // A cashier (the program's JWT carries the auth user id in ClaimTypes.UserData) on a POS device. Set outside any
    // async method: HttpContextAccessor keeps the context in an AsyncLocal.
    private IServiceScope Kapsam(Guid authId)
    {
        var kapsam = vt.Servisler.CreateScope();
        var http = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(
            [new Claim(ClaimTypes.Name, "kasiyer"), new Claim(ClaimTypes.UserData, $"{{\"UserId\":\"{authId}\"}}")], "Mellanex")) };
        http.Request.Headers["X-Cihaz-Kimligi"] = "pos-" + authId;
        kapsam.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
        return kapsam;
    }

    private static async Task<Ortam> HazirlaAsync(IServiceScope kapsam, Guid authId)
    {
        var kod = authId.ToString("N")[..8];
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        await ctx.Database.ExecuteSqlRawAsync("CREATE SEQUENCE IF NOT EXISTS restoran.\"AdisyonNoSirasi\"");
        var personel = new Personel { AuthUserId = authId, KullaniciAdi = kod, PersonelKodu = kod, Ad = "Kasiyer", Soyad = kod, Rol = PersonelRol.Kasiyer };
        var kategori = new UrunKategori { Ad = "Sıcak " + kod, RenkKodu = "#fff" };
        var cay = new Urun { Kategori = kategori, UrunKodu = "C" + kod, Ad = "Çay", Fiyat = 20m, KdvOrani = 10m };
        var tost = new Urun { Kategori = kategori, UrunKodu = "T" + kod, Ad = "Tost", Fiyat = 60m, KdvOrani = 10m };
        var nakit = new OdemeTipi { Ad = "Nakit " + kod, NakitMi = true, Tur = OdemeTuru.Nakit };
        ctx.AddRange(personel, cay, tost, nakit, new Cihaz { CihazKimligi = "pos-" + authId, Ad = "POS", Uygulama = CihazUygulamasi.Pos });
        await ctx.SaveChangesAsync();
        return new Ortam(kapsam, ctx, personel.Id, cay, tost, nakit);
    }

    [Fact]
    public async Task Kasa_acilir_anlik_durumda_gorunur_ve_sayilan_tutarla_kapanir()
    {
        var authId = Guid.NewGuid();
        using var kapsam = Kapsam(authId);
        var o = await HazirlaAsync(kapsam, authId);
        var kasa = o.Kapsam.ServiceProvider.GetRequiredService<IKasaOturumServisi>();

        var oturum = await kasa.AcAsync(new KasaOturumAcReq { AcilisTutari = 100m, Modul = RaporModulu.Restoran });
        Assert.True(oturum.IsSuccess, oturum.Msg);
        Assert.NotNull(oturum.Result!.CihazId);
        Assert.Equal(oturum.Result.Id, (await kasa.AktifOturumGetirAsync(RaporModulu.Restoran)).Result!.Id);

        var ozetKasa = (await kasa.AnlikDurumGetirAsync()).Result!.Kasalar.Single(k => k.KasaOturumId == oturum.Result.Id);
        Assert.Equal(100m, ozetKasa.BeklenenNakit);

        var kapali = await kasa.KapatAsync(oturum.Result.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 100m });
        Assert.True(kapali.IsSuccess, kapali.Msg);
        Assert.Equal(KasaOturumDurum.Kapali, kapali.Result!.Durum);
    }

    [Fact]
    public async Task Lisanssiz_kurulumda_adisyon_acilmaz()
    {
        var authId = Guid.NewGuid();
        using var kapsam = Kapsam(authId);
        var o = await HazirlaAsync(kapsam, authId);
        var sonuc = await o.Kapsam.ServiceProvider.GetRequiredService<IAdisyonServisi>().AcAsync(new AdisyonAcReq { SatisTipi = SatisTipi.HizliSatis });
        Assert.Equal(((int)HttpStatusCode.Forbidden, "Bu modul lisansa dahil degil"), (sonuc.Code, sonuc.Msg));
        Assert.False(await o.Ctx.Adisyonlar.AnyAsync(w => w.AcanPersonelId == o.PersonelId));
    }
}
