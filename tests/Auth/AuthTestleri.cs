/*
 * Runs the Auth module's MediatR commands and queries against a throwaway PostgreSQL database that
 * xUnit's class fixture shares across every test in AuthTestleri. AuthVeritabani builds the host
 * and creates the schema in InitializeAsync, and drops the database in DisposeAsync. Gonder opens
 * a new DI scope for each request, so every command gets its own scoped services. All tests write
 * to the same database, so each one uses its own user, role and customer names. UcTestController
 * is never called; the endpoint test expects its two attributed actions to be the only seeded
 * endpoints.
 */
using MediatR;
using Mellanex.Auth.Application.Abstractions.Services;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.DTOs.Roles;
using Mellanex.Auth.Application.Enums;
using Mellanex.Auth.Application.Features.Commands.AppUser.AssignRoleToUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.CreateUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.RefreshTokenLogin;
using Mellanex.Auth.Application.Features.Commands.AuthorizationEndpoint.AssignEndpointsToRole;
using Mellanex.Auth.Application.Features.Commands.Customer.CreateCustomer;
using Mellanex.Auth.Application.Features.Commands.Role.CreateRole;
using Mellanex.Auth.Application.Features.Queries.Customer.GetAllUsersByCustomerId;
using Mellanex.Auth.Application.Features.Queries.Role.GetRolesPermissions;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Auth.Library;
using Mellanex.Auth.Library.Extensions;
using Mellanex.Auth.Persistence.Contexts;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Auth;

// Auth as Program registers it (AddMellanexAuthServices), on a fresh PostgreSQL database created like AuthSemaServisi does.
public sealed class AuthVeritabani : IAsyncLifetime
{
    /// <summary>
    /// Assigned in InitializeAsync and null! until then, so tests may touch it only after xUnit has
    /// run InitializeAsync.
    /// </summary>
    public WebApplication App { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        // This AppContext switch is process-wide and must be set before any Npgsql connection
        // opens; it restores Npgsql's legacy DateTime-to-timestamp mapping.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        var builder = WebApplication.CreateBuilder();
        // Supplies the connection and token settings under the Auth section. The GUID in format N
        // (32 hex digits, no hyphens) gives each fixture instance its own database name, so runs
        // do not collide.
        builder.Configuration.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Auth:ConnectionString"] = $"Host=localhost;Username=postgres;Password=postgres;Database=mellanex_auth_test_{Guid.NewGuid():N}",
            ["Auth:Token:Issuer"] = "Mellanex",
            ["Auth:Token:Audience"] = "Mellanex",
            ["Auth:Token:SecurityKey"] = "test-anahtari-en-az-otuz-iki-bayt-uzunlugunda"
        });
        // The type passed in comes from this test assembly. The endpoint test expects the seeded
        // codes to be exactly UcTestController's two actions.
        builder.Services.AddMellanexAuthServices(builder.Configuration, typeof(AuthVeritabani));
        // Program.cs relaxes the password rules right after the registration.
        builder.Services.Configure<IdentityOptions>(o =>
        {
            // This is a chained assignment: each right-hand value is false, so all four
            // character-class rules are switched off.
            o.Password.RequireUppercase = o.Password.RequireNonAlphanumeric = o.Password.RequireDigit = o.Password.RequireLowercase = false;
            // Both minimums are set to 1, so tests can use one-character passwords such as "x" and
            // "s".
            o.Password.RequiredLength = o.Password.RequiredUniqueChars = 1;
        });
        // EnsureCreatedAsync builds the schema straight from the model without migrations. The
        // scope is disposed once the database exists, so no DbContext is held for the fixture's
        // lifetime.
        App = builder.Build();
        using var kapsam = App.Services.CreateScope();
        await kapsam.ServiceProvider.GetRequiredService<AuthDbContext>().Database.EnsureCreatedAsync();
    }

    /// <summary>
    /// The database is dropped before App is disposed, because the drop resolves AuthDbContext from
    /// App's service provider.
    /// </summary>
    public async Task DisposeAsync()
    {
        using (var kapsam = App.Services.CreateScope())
            await kapsam.ServiceProvider.GetRequiredService<AuthDbContext>().Database.EnsureDeletedAsync();
        await App.DisposeAsync();
    }

    /// <summary>
    /// Each call gets a fresh scope, so scoped services such as the DbContext and UserManager start
    /// with no tracked entities. The scope is disposed only after the awaited Send completes.
    /// </summary>
    public async Task<T> Gonder<T>(IRequest<T> istek)
    {
        using var kapsam = App.Services.CreateScope();
        return await kapsam.ServiceProvider.GetRequiredService<IMediator>().Send(istek);
    }

    public async Task<AppUser> KullaniciOlustur(string ad, string sifre)
    {
        var yanit = await Gonder(new CreateUserCommandRequest { NameSurname = ad, Username = ad, Email = $"{ad}@mellanex.local", Password = sifre, PasswordConfirm = sifre });
        Assert.True(yanit.Succeeded, yanit.Message);
        using var kapsam = App.Services.CreateScope();
        // The lookup runs in a separate scope after the command's scope has closed. The ! relies
        // on the success assertion above.
        return (await kapsam.ServiceProvider.GetRequiredService<UserManager<AppUser>>().FindByIdAsync(yanit.UserId.ToString()))!;
    }
}

/// <summary>
/// The 1 and 2 in the expected codes GET.1.TestMenu.Listele and POST.2.TestMenu.Ekle line up with
/// ActionType.Reading and ActionType.Writing on these actions.
/// </summary>
public class UcTestController : ControllerBase
{
    [HttpGet("liste")]
    [AuthorizeDefinition(Menu = "TestMenu", Definition = "Listele", ActionType = ActionType.Reading)]
    public IActionResult Listele() => Ok();

    [HttpPost("ekle")]
    [AuthorizeDefinition(Menu = "TestMenu", Definition = "Ekle", ActionType = ActionType.Writing)]
    public IActionResult Ekle() => Ok();
}

/// <summary>
/// One AuthVeritabani is shared by all tests here, so rows written by one test are still present in
/// the others.
/// </summary>
public class AuthTestleri : IClassFixture<AuthVeritabani>
{
    private readonly AuthVeritabani _db;

    public AuthTestleri(AuthVeritabani db) => _db = db;

    [Fact]
    public async Task Ilk_kullanici_dogru_sifreyle_girer_yanlisla_giremez()
    {
        // Created the way IlkKullaniciServisi does: UserManager, no refresh token yet.
        using (var kapsam = _db.App.Services.CreateScope())
        {
            // CustomerId is a random GUID with no customer row behind it. The final assertion only
            // needs it echoed back through the token.
            var sonuc = await kapsam.ServiceProvider.GetRequiredService<UserManager<AppUser>>().CreateAsync(
                new AppUser { Id = Guid.NewGuid(), UserName = "sysadmin", Email = "sysadmin@mellanex.local", NameSurname = "Sistem Yonetici", CustomerId = Guid.NewGuid() }, "systemadmin");
            Assert.True(sonuc.Succeeded);
        }

        var yanlis = await _db.Gonder(new LoginUserCommandRequest { UsernameOrEmail = "sysadmin", Password = "yanlis" });
        Assert.False(yanlis.Succeeded);
        Assert.Null(yanlis.Token);

        var giris = await _db.Gonder(new LoginUserCommandRequest { UsernameOrEmail = "sysadmin", Password = "systemadmin" });
        Assert.True(giris.Succeeded);

        // Through the "Mellanex" scheme: the token carries what ICurrentUserService and TekCihazOturumFilter read.
        using var istekKapsami = _db.App.Services.CreateScope();
        // A bare DefaultHttpContext stands in for a request. RequestServices must be set, because
        // AuthenticateAsync resolves the authentication service from it.
        var istek = new DefaultHttpContext { RequestServices = istekKapsami.ServiceProvider };
        istek.Request.Headers.Authorization = "Bearer " + giris.Token.AccessToken;
        // Runs the registered handler for ServiceRegistration.Scheme on the bearer header. If
        // validation fails, the failure message becomes the assertion text.
        var dogrulama = await istek.AuthenticateAsync(ServiceRegistration.Scheme);
        Assert.True(dogrulama.Succeeded, dogrulama.Failure?.Message);
        Assert.NotNull(dogrulama.Principal!.FindFirst("nbf"));
        istek.User = dogrulama.Principal;
        // Setting the accessor's HttpContext lets ICurrentUserService, resolved from this same
        // scope, read the validated principal.
        istekKapsami.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = istek;
        var aktif = istekKapsami.ServiceProvider.GetRequiredService<ICurrentUserService>();
        var kullanici = await istekKapsami.ServiceProvider.GetRequiredService<UserManager<AppUser>>().FindByNameAsync("sysadmin");
        // All three values are compared at once as a tuple. The customer id is compared as a
        // string, because that is the form GetCustomerId returns.
        Assert.Equal((kullanici!.Id, "sysadmin", kullanici.CustomerId.ToString()), (aktif.GetUserId()!.Value, aktif.GetUsername(), aktif.GetCustomerId()));
    }

    [Fact]
    public async Task Yenileme_jetonu_yeni_jeton_verir_eskisi_gecmez()
    {
        await _db.KullaniciOlustur("yenileyen", "sifre1");
        // Logs in with the e-mail form of UsernameOrEmail rather than the username.
        var giris = await _db.Gonder(new LoginUserCommandRequest { UsernameOrEmail = "yenileyen@mellanex.local", Password = "sifre1" });

        var yeni = await _db.Gonder(new RefreshTokenLoginCommandRequest { RefreshToken = giris.Token.RefreshToken });
        Assert.True(yeni.Succeeded);
        Assert.NotEqual(giris.Token.RefreshToken, yeni.Token.RefreshToken);
        // Replaying the first refresh token after it has been used must fail.
        Assert.False((await _db.Gonder(new RefreshTokenLoginCommandRequest { RefreshToken = giris.Token.RefreshToken })).Succeeded);
    }

    /// <summary>
    /// After Garson and then Kasiyer are assigned, GetRolesAsync returns only Kasiyer, so each
    /// assignment replaces the user's roles instead of adding to them.
    /// </summary>
    [Fact]
    public async Task Kullaniciya_rol_atanir_ve_yeni_atama_oncekinin_yerini_alir()
    {
        var kullanici = await _db.KullaniciOlustur("garson1", "sifre1");
        await _db.Gonder(new CreateRoleCommandRequest { Name = "Garson" });
        await _db.Gonder(new CreateRoleCommandRequest { Name = "Kasiyer" });

        await _db.Gonder(new AssignRoleToUserCommandRequest { UserId = kullanici.Id.ToString(), Roles = ["Garson"] });
        await _db.Gonder(new AssignRoleToUserCommandRequest { UserId = kullanici.Id.ToString(), Roles = ["Kasiyer"] });

        using var kapsam = _db.App.Services.CreateScope();
        Assert.Equal(["Kasiyer"], await kapsam.ServiceProvider.GetRequiredService<UserManager<AppUser>>().GetRolesAsync(kullanici));
    }

    [Fact]
    public async Task Kullanici_adi_cakisirsa_mesaj_DuplicateUserName_icerir()
    {
        await _db.KullaniciOlustur("ikiz", "sifre1");
        // Only the username repeats. The assertion expects Identity's DuplicateUserName error code
        // to appear in the response message.
        var yanit = await _db.Gonder(new CreateUserCommandRequest { Username = "ikiz", Password = "x", PasswordConfirm = "x" });
        Assert.False(yanit.Succeeded);
        Assert.Contains("DuplicateUserName", yanit.Message);
    }

    [Fact]
    public async Task Role_taranan_uclar_atanir_bilinmeyen_kod_atlanir()
    {
        // Twice, as the retrying start-up seed may run it.
        await _db.App.SeedEndpoints();
        // The test later expects exactly two endpoint rows, which shows that seeding a second time
        // does not duplicate codes.
        await _db.App.SeedEndpoints();
        await _db.Gonder(new CreateRoleCommandRequest { Name = "Mutfak" });

        // The second code is not among the seeded endpoints. The command must still succeed, and
        // only the known code is kept for the role.
        var atama = await _db.Gonder(new AssignEndpointsToRoleCommandRequest
        {
            Role = "Mutfak",
            Menus = [new AssignEndpointsTotRoleMenuDTO { Menu = "TestMenu", Codes = ["GET.1.TestMenu.Listele", "GET.Reading.Users.GetUserById"] }]
        });
        Assert.True(atama.Succeeded);

        using var kapsam = _db.App.Services.CreateScope();
        var baglam = kapsam.ServiceProvider.GetRequiredService<AuthDbContext>();
        // Ordinal ordering puts GET before POST. The list must contain nothing else, so no other
        // test in this class may seed endpoints.
        Assert.Equal(["GET.1.TestMenu.Listele", "POST.2.TestMenu.Ekle"], await baglam.Endpoints.Select(e => e.Code).OrderBy(k => k).ToListAsync());
        var rolId = await baglam.Roles.Where(r => r.Name == "Mutfak").Select(r => r.Id).SingleAsync();
        var yetkiler = await _db.Gonder(new GetRolesPermissionsQueryRequest { RoleId = rolId.ToString() });
        // Assert.Single requires the role's permissions to form exactly one menu group.
        Assert.Equal(["GET.1.TestMenu.Listele"], Assert.Single(yetkiler.Menus).Codes);
    }

    [Fact]
    public async Task Musteri_olusturulur_ve_kullanicilari_listelenir()
    {
        // The new customer has no other users, so the later listing must return exactly the one
        // user created here.
        var musteri = await _db.Gonder(new CreateCustomerCommandRequest { Name = "Lokanta" });
        var yanit = await _db.Gonder(new CreateUserCommandRequest { CustomerId = musteri.Id.ToString(), Username = "lokantaci", Password = "s", PasswordConfirm = "s" });
        Assert.True(yanit.Succeeded, yanit.Message);

        var liste = await _db.Gonder(new GetAllUsersByCustomerIdQueryRequest { Id = musteri.Id.ToString() });
        Assert.Equal("lokantaci", Assert.Single(liste.Users).UserName);
    }
}
