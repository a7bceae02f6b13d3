/*
 * Creates a throwaway PostgreSQL database for the persistence tests and builds a service provider
 * the way the application registers its services. The database is dropped when the test collection
 * ends. InitializeAsync builds the provider, creates the schema and records the default branch id.
 * Tests then open scopes through Kapsam, which carry a signed-in test user, before they resolve
 * services. KomutAsync runs server-level SQL through the maintenance database, and
 * PersonelVeOturumAsync seeds a staff member and an open till session, which the tests need before
 * they can open bills.
 */
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.Services;
using Mellanex.Library.EFCore;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure;
using Mellanex.Restoran.Persistence;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;
using Mellanex.Restoran.WebSockets;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace Mellanex.Tests.Kalicilik;

// 009's services as Program registers them (AddPersistenceServices plus the infrastructure, socket, localisation,
// EF interceptor and current-user registrations they need) on a fresh PostgreSQL database, dropped afterwards.
public sealed class KalicilikVeritabani : IAsyncLifetime
{
    /// <summary>
    /// Server part of the connection string with no database in it; Kur and KomutAsync append a
    /// Database= clause for the database they target.
    /// </summary>
    public const string Sunucu = "Host=localhost;Port=5432;Username=postgres;Password=postgres";
    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, so each fixture instance gets its own
    /// database name, which is later quoted in CREATE and DROP statements.
    /// </summary>
    private readonly string _ad = $"mellanex_kalicilik_test_{Guid.NewGuid():N}";
    public ServiceProvider Servisler { get; private set; } = null!;
    public Guid SubeId { get; private set; }

    /// <summary>
    /// Static and parameterised by database name so the backup test can build a second provider
    /// against its own empty database with identical settings.
    /// </summary>
    public static ServiceProvider Kur(string veritabani)
    {
        var ayarlar = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:PostgreSQL"] = $"{Sunucu};Database={veritabani}",
            ["Guvenlik:VeriAnahtari"] = "AAECAwQFBgcICQoLDA0ODxAREhMUFRYXGBkaGxwdHh8=",
            ["Yedek:PgDumpYolu"] = "/usr/bin/pg_dump",
            ["Yedek:PgRestoreYolu"] = "/usr/bin/pg_restore"
        }).Build();
        var s = new ServiceCollection();
        s.AddSingleton<IConfiguration>(ayarlar);
        s.AddLogging();
        s.AddHttpContextAccessor();
        s.AddMellanexLocalization(typeof(KalicilikVeritabani));
        s.AddZemellanexsoftEFCore();
        s.AddScoped<ICurrentUserService, CurrentUserService>();
        s.AddPersistenceServices(ayarlar);
        s.AddInfrastructureServices();
        s.AddSoketServisleri();
        return s.BuildServiceProvider();
    }

    public async Task InitializeAsync()
    {
        NpgsqlZamanDamgasiAyari.Uygula();
        Servisler = Kur(_ad);
        // Schema creation and the branch lookup run inside a user-carrying scope, like every other
        // database write in these tests.
        using var kapsam = Kapsam(Servisler);
        // EnsureCreatedAsync builds the schema straight from the EF model, without migrations, on
        // the freshly named database.
        await kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>().Database.EnsureCreatedAsync();
        // Read after the schema exists; tests use SubeId to link rows to the branch and to check
        // that a restore carried the data over.
        SubeId = await kapsam.ServiceProvider.GetRequiredService<IAktifSubeSaglayici>().VarsayilanSubeIdGetirAsync();
    }

    /// <summary>
    /// Program'da yazan her istek bir kullanıcıyla gelir (Audit kaydı kullanıcı adı ister); kapsam bu yüzden oturum açmış
    /// bir kullanıcının HttpContext'iyle açılır.
    /// </summary>
    public static IServiceScope Kapsam(IServiceProvider servisler)
    {
        var kapsam = servisler.CreateScope();
        // The scope's accessor gets a context whose principal is authenticated (the identity has
        // an authentication type) and named "test", so services resolved from this scope see a
        // signed-in user.
        kapsam.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext
        {
            User = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.Name, "test")], "Mellanex"))
        };
        return kapsam;
    }

    public IServiceScope Kapsam() => Kapsam(Servisler);

    public async Task DisposeAsync()
    {
        // The provider is disposed first so its contexts and connections are released before the
        // database is dropped.
        await Servisler.DisposeAsync();
        // WITH (FORCE) makes PostgreSQL end any remaining sessions on the database; IF EXISTS
        // keeps a second drop from failing.
        await KomutAsync($"DROP DATABASE IF EXISTS \"{_ad}\" WITH (FORCE)");
    }

    public static async Task KomutAsync(string sql)
    {
        // Closing idle pooled connections held by this process keeps them from holding the target
        // database open during CREATE or DROP.
        NpgsqlConnection.ClearAllPools();
        // Commands run from the postgres maintenance database because a database cannot be dropped
        // while the connection is using it.
        await using var baglanti = new NpgsqlConnection($"{Sunucu};Database=postgres");
        await baglanti.OpenAsync();
        await new NpgsqlCommand(sql, baglanti).ExecuteNonQueryAsync();
    }

    /// <summary>Adisyon açabilmek için bir personel ve açık kasa oturumu.</summary>
    public static async Task<(Guid PersonelId, Guid OturumId)> PersonelVeOturumAsync(RestoranDbContext ctx, PersonelRol rol)
    {
        // First 8 hex characters of a new Guid, reused as user name, staff code and surname so
        // repeated calls on the shared database do not collide.
        var kod = Guid.NewGuid().ToString("N")[..8];
        var personel = new Personel { AuthUserId = Guid.NewGuid(), KullaniciAdi = kod, PersonelKodu = kod, Ad = "Test", Soyad = kod, Rol = rol };
        ctx.Personeller.Add(personel);
        await ctx.SaveChangesAsync();
        // The session references the staff member through personel.Id, and the staff member was
        // saved before this line.
        var oturum = new KasaOturum { AcanPersonelId = personel.Id, Durum = KasaOturumDurum.Acik, AcilisTarihi = DateTime.UtcNow };
        ctx.KasaOturumlari.Add(oturum);
        await ctx.SaveChangesAsync();
        return (personel.Id, oturum.Id);
    }
}

/// <summary>
/// Every class tagged [Collection("Kalicilik")] shares one fixture instance, so one database, and
/// xUnit runs those classes one after another rather than in parallel.
/// </summary>
[CollectionDefinition("Kalicilik")]
public sealed class KalicilikKoleksiyonu : ICollectionFixture<KalicilikVeritabani>;
