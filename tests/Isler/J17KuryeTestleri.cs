/*
 * Adds one staff member with the courier role and one with the waiter role, makes a courier record
 * from the first and checks the second is refused. It then turns the courier module on, sets the
 * courier to idle, reports a location and finds the courier in the status list. With no
 * deliveries, the courier's delivery list is empty and assigning an unknown delivery gives 404.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J17KuryeTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kurye_tanimlanir_mesaiye_girer_konum_bildirir_kurye_olmayan_personel_ve_olmayan_teslimat_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var personeller = api.Denetleyici<PersonellerController>(k);
        var kuryePersonel = (PersonelRes)((OkObjectResult)await personeller.Ekle(new PersonelReq { KullaniciAdi = "kurye" + ek, Sifre = "Kurye." + ek, Ad = "Ali", Soyad = "Kurye" + ek, Rol = PersonelRol.Kurye })).Value!;
        var garson = (PersonelRes)((OkObjectResult)await personeller.Ekle(new PersonelReq { KullaniciAdi = "garson" + ek, Sifre = "Garson." + ek, Ad = "Veli", Soyad = "Garson" + ek, Rol = PersonelRol.Garson })).Value!;

        var kuryeler = api.Denetleyici<KuryelerController>(k);
        var kurye = (KuryeRes)((OkObjectResult)await kuryeler.Ekle(new KuryeReq { PersonelId = kuryePersonel.Id, PlakaNo = "34 K " + ek })).Value!;
        // A staff member whose role is not courier cannot become a courier.
        Assert.Equal(400, ((ObjectResult)await kuryeler.Ekle(new KuryeReq { PersonelId = garson.Id })).StatusCode);
        // A new courier starts off shift.
        Assert.Equal(KuryeDurumu.MesaiDisi, kurye.Durum);
        // The result is not checked; this turns on the module and location history with a 7-day
        // retention.
        await kuryeler.AyarlariKaydet(new KuryeAyarReq { ModulAcikMi = true, KonumGecmisiSaklansinMi = true, KonumGecmisiSaklamaGunu = 7 });
        Assert.Equal(KuryeDurumu.Bosta, ((KuryeRes)((OkObjectResult)await kuryeler.DurumDegistir(kurye.Id, new KuryeDurumReq { Durum = KuryeDurumu.Bosta })).Value!).Durum);
        var konumlu = (KuryeRes)((OkObjectResult)await kuryeler.KonumBildir(kurye.Id, new KuryeKonumReq { Enlem = 41.01, Boylam = 28.97 })).Value!;
        Assert.Equal((41.01, 28.97), (konumlu.SonEnlem, konumlu.SonBoylam));
        var durumlar = (IEnumerable<KuryeRes>)((OkObjectResult)await kuryeler.Durumlar()).Value!;
        // The listed name is the staff member's first name and surname joined by a space.
        Assert.Contains(durumlar, d => d.Id == kurye.Id && d.Durum == KuryeDurumu.Bosta && d.Ad == "Ali Kurye" + ek);

        // Teslimatlar paket adisyonundan açılır; adisyon lisanssız açılamadığından atanacak teslimat yoktur.
        var teslimatlar = api.Denetleyici<TeslimatlarController>(k);
        // The predicate matches any item, so this asserts that the list is empty.
        Assert.DoesNotContain((IEnumerable<TeslimatRes>)((OkObjectResult)await teslimatlar.Listele(null, kurye.Id, null)).Value!, t => true);
        Assert.Equal(404, ((ObjectResult)await teslimatlar.Ata(Guid.NewGuid(), new TeslimatAtamaReq { KuryeId = kurye.Id })).StatusCode);
    }
}
