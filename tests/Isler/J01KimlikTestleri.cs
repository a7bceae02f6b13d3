/*
 * Calls KimlikController's actions directly in one DI scope from the shared ApiFabrikasi fixture.
 * It checks login, refresh-token rotation, reuse of a spent refresh token and a wrong password,
 * for a sysadmin account that must already exist in the API's database.
 */
using Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;
using Mellanex.Auth.Application.Features.Commands.AppUser.RefreshTokenLogin;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

/// <summary>
/// Tests in the Api collection share one ApiFabrikasi and do not run in parallel with each other.
/// </summary>
[Collection("Api")]
public class J01KimlikTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Giris_jeton_verir_yenileme_yeni_jeton_verir_yanlis_sifre_reddedilir()
    {
        using var k = api.Kapsam();
        var c = api.Denetleyici<KimlikController>(k);
        // Success and failure both come back as OkObjectResult. The cast throws, and so fails the
        // test, if the action returns anything else.
        var giris = (LoginUserCommandResponse)((OkObjectResult)await c.Login(new LoginUserCommandRequest { UsernameOrEmail = "sysadmin", Password = "systemadmin" })).Value!;
        Assert.True(giris.Succeeded, giris.Message);
        Assert.False(string.IsNullOrEmpty(giris.Token.AccessToken));

        var yenile = (RefreshTokenLoginCommandResponse)((OkObjectResult)await c.RefreshTokenLogin(new RefreshTokenLoginCommandRequest { RefreshToken = giris.Token.RefreshToken })).Value!;
        Assert.True(yenile.Succeeded, yenile.Message);
        // Rotation: the refresh must hand out a different refresh token.
        Assert.NotEqual(giris.Token.RefreshToken, yenile.Token.RefreshToken);
        // Kullanılmış yenileme jetonu ikinci kez geçmez.
        var eski = (RefreshTokenLoginCommandResponse)((OkObjectResult)await c.RefreshTokenLogin(new RefreshTokenLoginCommandRequest { RefreshToken = giris.Token.RefreshToken })).Value!;
        Assert.False(eski.Succeeded);

        var yanlis = (LoginUserCommandResponse)((OkObjectResult)await c.Login(new LoginUserCommandRequest { UsernameOrEmail = "sysadmin", Password = "yanlis" })).Value!;
        Assert.False(yanlis.Succeeded);
        // A rejected login returns no token object at all, not an empty one.
        Assert.Null(yanlis.Token);
    }
}
