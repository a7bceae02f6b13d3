/*
 * Creates a salon with a unique code and adds two tables in bulk. It checks that a table's number
 * is the salon code followed by its number, that reusing number 1 in the same salon conflicts, and
 * that a reservation starts as waiting and can be cancelled.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J09SalonMasaTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Salon_iki_masa_ve_rezervasyon_kurulur_ayni_numara_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var salon = (SalonRes)((OkObjectResult)await api.Denetleyici<SalonlarController>(k).Ekle(new SalonReq { Ad = "Bahce " + ek, Kod = "B" + ek })).Value!;
        var masalar = api.Denetleyici<MasalarController>(k);
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await masalar.TopluEkle([new MasaReq { SalonId = salon.Id, Numara = 1, Kapasite = 4 }, new MasaReq { SalonId = salon.Id, Numara = 2, Kapasite = 2 }])).Value!;
        Assert.Equal(2, toplu.BasariliSayisi);
        // Sira 1 is the second request in the list, the table with number 2.
        var masaId = toplu.Satirlar.Single(s => s.Sira == 1).Id!.Value;
        var masa = (MasaRes)((OkObjectResult)await masalar.Getir(masaId)).Value!;
        // For salon code "B" plus six characters and table number 2, MasaNo is that code with "2"
        // appended.
        Assert.Equal(salon.Kod + "2", masa.MasaNo);
        Assert.Equal(409, ((ObjectResult)await masalar.Ekle(new MasaReq { SalonId = salon.Id, Numara = 1 })).StatusCode);

        var rez = api.Denetleyici<MasaRezervasyonlariController>(k);
        // Two hours ahead keeps the reservation time in the future.
        var r = (MasaRezervasyonRes)((OkObjectResult)await rez.Olustur(new MasaRezervasyonOlusturReq { MasaId = masaId, MusteriAdi = "Ayse " + ek, KisiSayisi = 2, RezervasyonSaati = DateTime.UtcNow.AddHours(2) })).Value!;
        Assert.Equal(MasaRezervasyonDurumu.Bekliyor, r.Durum);
        var iptal = (MasaRezervasyonRes)((OkObjectResult)await rez.Iptal(r.Id)).Value!;
        Assert.Equal(MasaRezervasyonDurumu.Iptal, iptal.Durum);
    }
}
