/*
 * Holds two tests. The first checks that completing a production order takes its component
 * quantities out of stock, adds the finished amount, and refuses a second completion. The second
 * checks that a bulk service-ticket insert saves the valid row, counts the row with no subject as
 * failed, and reads the saved ticket back with the customer's name.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J25UretimServisTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Uretim_emri_bilesenleri_dusup_mamulu_ekler_bir_kez()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var kalemler = api.Denetleyici<StokKalemleriController>(k);
        // Local helper that creates a kilogram item named with the suffix. When giris is positive,
        // it also posts an inbound movement of that amount at unit price 1. It returns the new
        // item's id.
        async Task<Guid> Kalem(string ad, decimal giris)
        {
            var id = ((StokKalemRes)((OkObjectResult)await kalemler.Ekle(new StokKalemReq { Ad = ad + " " + ek, Birim = StokBirim.Kg })).Value!).Id;
            if (giris > 0) await api.Denetleyici<StokHareketleriController>(k).Ekle(new StokHareketReq { StokKalemId = id, HareketTipi = StokHareketTipi.Giris, Miktar = giris, BirimFiyat = 1 });
            return id;
        }
        // Bread starts with no stock, flour with 10 and yeast with 1; the three awaits run left to
        // right.
        var (ekmek, un, maya) = (await Kalem("Ekmek", 0), await Kalem("Un", 10), await Kalem("Maya", 1));

        var emirler = api.Denetleyici<UretimEmirleriController>(k);
        var emir = (UretimEmriRes)((OkObjectResult)await emirler.Ekle(new UretimEmriReq { MamulStokKalemId = ekmek, Miktar = 5, Tarih = DateTime.Today })).Value!;
        var bilesenler = api.Denetleyici<UretimBilesenleriController>(k);
        // Component amounts are per unit of product. For an order of 5, flour drops by 0.5 × 5 =
        // 2.5 and yeast by 0.02 × 5 = 0.1.
        await bilesenler.Ekle(new UretimBilesenReq { UretimEmriId = emir.Id, StokKalemId = un, Miktar = 0.5m });
        await bilesenler.Ekle(new UretimBilesenReq { UretimEmriId = emir.Id, StokKalemId = maya, Miktar = 0.02m });

        var tamam = (UretimEmriRes)((OkObjectResult)await emirler.Tamamla(emir.Id)).Value!;
        Assert.Equal(UretimDurumu.Uretildi, tamam.Durum);
        async Task<decimal> Miktar(Guid id) => ((StokKalemRes)((OkObjectResult)await kalemler.Getir(id)).Value!).MevcutMiktar;
        // After completion, bread is 0 + 5 = 5, flour is 10 − 2.5 = 7.5 and yeast is 1 − 0.1 =
        // 0.9.
        Assert.Equal((5m, 7.5m, 0.9m), (await Miktar(ekmek), await Miktar(un), await Miktar(maya)));
        // İkinci tamamlama stoğu yeniden düşmez.
        Assert.Equal(409, ((ObjectResult)await emirler.Tamamla(emir.Id)).StatusCode);
    }

    [Fact]
    public async Task Servis_fisi_cariye_acilir_konusuz_satir_duser()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var cari = (CariRes)((OkObjectResult)await api.Denetleyici<CarilerController>(k).Ekle(new CariReq { Ad = "Müşteri " + ek, Telefon = "532" + ek })).Value!;
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await api.Denetleyici<ServisFisleriController>(k).TopluEkle([
            new ServisFisiReq { CariId = cari.Id, Konu = "Kombi arızası", GelisTarihi = DateTime.Today, Ucret = 400 },
            new ServisFisiReq { CariId = cari.Id, Konu = "", GelisTarihi = DateTime.Today }])).Value!;
        // One row is saved, and the second fails because its Konu is empty.
        Assert.Equal((1, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        // Result rows are matched by zero-based Sira, so row 0 is the valid ticket. Its Id is
        // nullable and is read with Value.
        var fis = (ServisFisiRes)((OkObjectResult)await api.Denetleyici<ServisFisleriController>(k).Getir(toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value)).Value!;
        // The ticket reports the customer's name, opens as Acik and keeps the 400 fee.
        Assert.Equal(("Müşteri " + ek, ServisDurumu.Acik, 400m), (fis.CariAdi, fis.Durum, fis.Ucret));
    }
}
