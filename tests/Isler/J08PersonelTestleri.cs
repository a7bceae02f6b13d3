/*
 * Adds three staff records in one bulk call: one with a login, one with an empty first name and
 * one without a login. It then checks the per-row results and the generated codes, a user-name
 * conflict that differs only in case, and that a role change updates the roles of the linked
 * Identity account.
 */
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J08PersonelTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// Unwraps the value of a 200 result; any other result type throws InvalidCastException, which
    /// fails the test.
    /// </summary>
    private static T Deger<T>(ActionResult r) => (T)((OkObjectResult)r).Value!;

    [Fact]
    public async Task Toplu_personel_girisli_kaydolur_bos_ad_reddedilir_rol_degisimi_hesaba_yansir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var c = api.Denetleyici<PersonellerController>(k);
        var toplu = Deger<TopluEklemeSonucRes>(await c.TopluEkle([
            new PersonelReq { Ad = "Ayse", Soyad = ek, KullaniciAdi = "j8a" + ek, Sifre = "gizli1", Rol = PersonelRol.Garson },
            new PersonelReq { Ad = "", Soyad = ek, Rol = PersonelRol.Garson },
            new PersonelReq { Ad = "Can", Soyad = ek, Rol = PersonelRol.Mutfak }]));
        // Two of the three rows succeed and only the empty-name row at index 1 fails, so the bulk
        // add keeps the valid rows instead of failing as a whole.
        Assert.Equal(2, toplu.BasariliSayisi);
        Assert.False(toplu.Satirlar.Single(s => s.Sira == 1).Basarili);

        var ayse = Deger<PersonelRes>(await c.Getir(toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value));
        // Only the record sent with a user name and password gets a linked auth user, so its
        // AuthUserId must be set.
        Assert.NotEqual(Guid.Empty, ayse.AuthUserId);
        Assert.False(string.IsNullOrEmpty(ayse.PersonelKodu));
        Assert.NotEqual(ayse.PersonelKodu, Deger<PersonelRes>(await c.Getir(toplu.Satirlar.Single(s => s.Sira == 2).Id!.Value)).PersonelKodu);
        // Aynı kullanıcı adı ikinci personelde kullanılamaz.
        Assert.Equal(409, ((ObjectResult)await c.Ekle(new PersonelReq { Ad = "Ece", Soyad = ek, KullaniciAdi = "J8A" + ek, Rol = PersonelRol.Garson })).StatusCode);

        // The update request leaves out KullaniciAdi and Sifre, yet the linked account can still
        // be found below with only its role changed.
        Assert.IsType<OkObjectResult>(await c.Guncelle(ayse.Id, new PersonelReq { Ad = "Ayse", Soyad = ek, Rol = PersonelRol.Kasiyer }));
        var kullanicilar = k.ServiceProvider.GetRequiredService<UserManager<AppUser>>();
        var roller = await kullanicilar.GetRolesAsync((await kullanicilar.FindByIdAsync(ayse.AuthUserId.ToString()))!);
        // Exactly one role remains, which shows the waiter role was replaced rather than joined by
        // the cashier role.
        Assert.Equal([AuthSabitleri.RolAdlari[PersonelRol.Kasiyer]], roller);
    }
}
