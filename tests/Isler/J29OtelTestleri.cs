/*
 * Runs a hotel stay from booking to check-out. It creates a room type priced 200 per night, rooms
 * in bulk with one duplicate room number, and a guest. A reservation with equal dates is refused;
 * the same request is then fixed to two nights with a 100 deposit and created. The booking is
 * confirmed and checked into the first saved room. A minibar charge is added, and check-out must
 * close the stay and leave the room to be cleaned.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J29OtelTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Rezervasyon_giris_ekstra_ve_cikis_folyoyu_kapatir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var tip = (OdaTipiRes)((OkObjectResult)await api.Denetleyici<OdaTipleriController>(k).Ekle(new OdaTipiReq { Ad = "Tip " + ek, VarsayilanGecelikFiyat = 200 })).Value!;
        // Rows 0 and 1 use the same room number, and row 2 has a different one.
        var odalar = (TopluEklemeSonucRes)((OkObjectResult)await api.Denetleyici<OdalarController>(k)
            .TopluEkle([new OdaReq { OdaNo = "1" + ek, OdaTipiId = tip.Id }, new OdaReq { OdaNo = "1" + ek, OdaTipiId = tip.Id }, new OdaReq { OdaNo = "2" + ek, OdaTipiId = tip.Id }])).Value!;
        // Aynı oda numarası veritabanında reddedilir; o satır hatalı döner, kalan satır yine kaydedilir.
        Assert.Equal((2, 1, false), (odalar.BasariliSayisi, odalar.HataliSayisi, odalar.Satirlar.Single(s => s.Sira == 1).Basarili));
        var misafir = (MisafirRes)((OkObjectResult)await api.Denetleyici<MisafirlerController>(k).Ekle(new MisafirReq { Ad = "Ada", Soyad = ek })).Value!;

        var rez = api.Denetleyici<RezervasyonlarController>(k);
        var gun = DateTime.Today;
        var ters = new RezervasyonReq { MisafirId = misafir.Id, OdaTipiId = tip.Id, GirisTarihi = gun, CikisTarihi = gun, GecelikFiyat = 200 };
        // A check-out date equal to the check-in date gets 400.
        Assert.Equal(400, ((ObjectResult)await rez.Olustur(ters)).StatusCode);
        // The same request object is changed to two nights with a 100 deposit and sent again.
        ters.CikisTarihi = gun.AddDays(2);
        ters.Kapora = 100;
        var r = (RezervasyonRes)((OkObjectResult)await rez.Olustur(ters)).Value!;
        Assert.IsType<OkObjectResult>(await rez.Onayla(r.Id));
        // The first row was saved successfully, so its nullable Id holds the room used for
        // check-in.
        var odaId = odalar.Satirlar.First().Id;
        var konaklama = (KonaklamaRes)((OkObjectResult)await rez.Giris(r.Id, new RezervasyonGirisReq { OdaId = odaId })).Value!;

        var konak = api.Denetleyici<KonaklamalarController>(k);
        // The folio total is 2 nights × 200 + 30 extra = 430. The balance takes off the 100
        // deposit, giving 330.
        var folyo = (KonaklamaRes)((OkObjectResult)await konak.Hareket(konaklama.Id, new KonaklamaHareketReq { Tur = KonaklamaHareketTuru.Ekstra, Tutar = 30, Aciklama = "Minibar" })).Value!;
        Assert.Equal((430m, 330m), (folyo.ToplamTutar, folyo.Bakiye));
        // Check-out moves the stay to Kapandi.
        Assert.Equal(KonaklamaDurumu.Kapandi, ((KonaklamaRes)((OkObjectResult)await konak.Cikis(konaklama.Id)).Value!).Durum);
        var oda = (OdaRes)((OkObjectResult)await api.Denetleyici<OdalarController>(k).Getir(odaId!.Value)).Value!;
        // The room used at check-in is now Temizlenecek.
        Assert.Equal(OdaDurumu.Temizlenecek, oda.Durum);
    }
}
