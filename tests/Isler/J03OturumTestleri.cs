/*
 * Walks a cashier through the device-session flow. A staff member is created, logged in, and the
 * access token is validated into a ClaimsPrincipal. That principal and a device header are placed
 * on the second scope's HttpContext, so the controllers resolved there act as the cashier. Session
 * start is tried for several applications. Then profile edits, manager-code and password changes,
 * and per-application interface preferences are checked. The test ends by closing the session.
 */
using System.Security.Claims;
using System.Text.Json;
using MediatR;
using Mellanex.Auth.Application.Features.Commands.AppUser.LoginUser;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J03OturumTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kasiyer_lisanssiz_Posa_giremez_Stokta_oturum_acar_profil_ve_tercihlerini_yonetir()
    {
        var ek = Guid.NewGuid().ToString("N")[..8];
        var cihaz = "j3-" + ek;
        ClaimsPrincipal kasiyer;
        using (var k = api.Kapsam())
        {
            // Creating the staff member with a login name and password is what lets the login on
            // the next line succeed with the same credentials.
            var p = (OkObjectResult)await api.Denetleyici<PersonellerController>(k).Ekle(new PersonelReq { Ad = "Kasa", Soyad = ek, KullaniciAdi = "j3" + ek, Sifre = "gizli1", Rol = PersonelRol.Kasiyer });
            var giris = await k.ServiceProvider.GetRequiredService<IMediator>().Send(new LoginUserCommandRequest { UsernameOrEmail = "j3" + ek, Password = "gizli1" });
            // Uses the JwtBearer options registered under the Mellanex scheme, so the token is
            // checked with the same validation parameters as real requests.
            var jwt = k.ServiceProvider.GetRequiredService<IOptionsMonitor<JwtBearerOptions>>().Get("Mellanex");
            // ValidateTokenAsync reports failure in its result instead of throwing. Its
            // ClaimsIdentity is wrapped as the cashier principal.
            kasiyer = new ClaimsPrincipal((await jwt.TokenHandlers[0].ValidateTokenAsync(giris.Token.AccessToken, jwt.TokenValidationParameters)).ClaimsIdentity);
        }

        using var kapsam = api.Kapsam();
        // The ! assumes the scope exposes an HttpContext through the accessor. The controllers
        // below read the user and the device header from it.
        var baglam = kapsam.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext!;
        baglam.User = kasiyer;
        // The header carries the same device id that each request body below passes as
        // CihazKimligi.
        baglam.Request.Headers[ApiFabrikasi.CihazBasligi] = cihaz;
        var oturumlar = api.Denetleyici<OturumlarController>(kapsam);
        // POS, Finans lisans modülü ister: anahtar yok, hizmet reddeder.
        var pos = (ObjectResult)await oturumlar.Baslat(new OturumBaslatReq { CihazKimligi = cihaz, Uygulama = CihazUygulamasi.Pos });
        // The refusal is an ObjectResult with status 403 and a ProblemDetails whose Title is the
        // license constant.
        Assert.Equal(403, pos.StatusCode);
        Assert.Equal(LisansSabitleri.UygulamaLisansiYok, ((ProblemDetails)pos.Value!).Title);
        // Eski anahtar muafiyeti anahtarsız kuruluma uygulanmaz.
        Assert.Equal(403, ((ObjectResult)await oturumlar.Baslat(new OturumBaslatReq { CihazKimligi = cihaz, Uygulama = CihazUygulamasi.Clamp64 })).StatusCode);
        // Yönetim ekranı kasiyer rolüne açık değil.
        Assert.Equal(403, ((ObjectResult)await oturumlar.Baslat(new OturumBaslatReq { CihazKimligi = cihaz, Uygulama = CihazUygulamasi.Yonetim })).StatusCode);
        // Stok is the application this cashier may open. PersonelAdi is Ad and Soyad joined by a
        // space, for example "Kasa " plus the suffix.
        var oturum = (OturumRes)((OkObjectResult)await oturumlar.Baslat(new OturumBaslatReq { CihazKimligi = cihaz, Uygulama = CihazUygulamasi.Stok, CihazAdi = "Depo tableti" })).Value!;
        Assert.Equal("Kasa " + ek, oturum.PersonelAdi);
        // Checks only that the quoted username appears somewhere in the serialized Dogrula result.
        Assert.Contains("\"j3" + ek + "\"", JsonSerializer.Serialize(((OkObjectResult)await oturumlar.Dogrula()).Value));
        // The lookup matches "J3" plus the suffix to the stored lowercase name and drops "yok", so
        // exactly one remembered user comes back.
        var hatirlanan = (List<HatirlananKullaniciRes>)((OkObjectResult)await oturumlar.HatirlananKullanicilar(new HatirlananKullaniciReq { CihazKimligi = cihaz, KullaniciAdlari = ["J3" + ek, "yok"] })).Value!;
        Assert.Equal("j3" + ek, Assert.Single(hatirlanan).KullaniciAdi);
        // The device name sent when the session started is read back using the CihazId returned
        // with the session.
        var cihazRes = (CihazRes)((OkObjectResult)await api.Denetleyici<CihazlarController>(kapsam).Getir(oturum.CihazId)).Value!;
        Assert.Equal("Depo tableti", cihazRes.Ad);

        var profil = api.Denetleyici<ProfilController>(kapsam);
        // An Ad of only whitespace is rejected with 400.
        Assert.Equal(400, ((ObjectResult)await profil.Guncelle(new ProfilGuncellemeReq { Ad = " ", Soyad = "X" })).StatusCode);
        Assert.IsType<OkObjectResult>(await profil.Guncelle(new ProfilGuncellemeReq { Ad = "Kasiyer", Soyad = ek }));
        Assert.Equal("Kasiyer", ((PersonelRes)((OkObjectResult)await profil.Profilim()).Value!).Ad);
        // Setting the manager code requires the current password. It is still gizli1 at this
        // point, so this call must come before SifreDegistir.
        Assert.IsType<OkObjectResult>(await profil.YoneticiKodu(new YoneticiKoduReq { MevcutSifre = "gizli1", YeniKod = "004512" }));
        Assert.IsType<OkObjectResult>(await profil.SifreDegistir(new SifreDegistirmeReq { MevcutSifre = "gizli1", YeniSifre = "yenisifre" }));
        // A fresh login with the new password shows the change reached the auth store.
        Assert.True((await kapsam.ServiceProvider.GetRequiredService<IMediator>().Send(new LoginUserCommandRequest { UsernameOrEmail = "j3" + ek, Password = "yenisifre" })).Succeeded);

        var tercih = api.Denetleyici<ArayuzTercihleriController>(kapsam);
        // Getir later returns the saved column count of 5 together with both personal categories
        // added below.
        await tercih.Kaydet(new ArayuzTercihiReq { Uygulama = CihazUygulamasi.Stok, UrunSutunSayisi = 5, NumpadOlcegi = 100 });
        foreach (var ad in new[] { "Icecek", "Tatli" })
            Assert.IsType<OkObjectResult>(await tercih.KategoriEkle(new KisiselKategoriReq { Uygulama = CihazUygulamasi.Stok, Ad = ad, RenkKodu = "#112233" }));
        var t = (ArayuzTercihiRes)((OkObjectResult)await tercih.Getir(CihazUygulamasi.Stok)).Value!;
        Assert.Equal(5, t.UrunSutunSayisi);
        Assert.Equal(2, t.KisiselKategoriler.Count);

        // Kapat reuses Baslat's request type and is given only the device id. It returns a plain
        // OkResult.
        Assert.IsType<OkResult>(await oturumlar.Kapat(new OturumBaslatReq { CihazKimligi = cihaz }));
    }
}
