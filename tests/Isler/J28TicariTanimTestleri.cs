/*
 * Defines trade master data. A bulk brand insert must report two saved rows and one failed row. A
 * model is tied to the first brand and must report that brand's name. A measurement unit and a
 * service must return the fields they were sent with.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J28TicariTanimTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Marka_model_olcu_birimi_ve_hizmet_tanimlanir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        // Toplu marka: boş adlı satır doğrulamada düşer, diğer ikisi kaydedilir.
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await api.Denetleyici<MarkalarController>(k)
            .TopluEkle([new MarkaReq { Ad = "Marka " + ek }, new MarkaReq { Ad = "" }, new MarkaReq { Ad = "Marka2 " + ek }])).Value!;
        Assert.Equal((2, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        // Row 0 holds the id of the first brand.
        var markaId = toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value;

        var model = (ModelRes)((OkObjectResult)await api.Denetleyici<ModellerController>(k)
            .Ekle(new ModelReq { MarkaId = markaId, Ad = "Model " + ek, Kod = "M" + ek })).Value!;
        // Reading the model back gives MarkaAdi taken from the linked brand.
        Assert.Equal("Marka " + ek, ((ModelRes)((OkObjectResult)await api.Denetleyici<ModellerController>(k).Getir(model.Id)).Value!).MarkaAdi);

        var birim = (OlcuBirimiRes)((OkObjectResult)await api.Denetleyici<OlcuBirimleriController>(k)
            .Ekle(new OlcuBirimiReq { Ad = "Koli " + ek, Kisaltma = "KL" })).Value!;
        // The abbreviation comes back exactly as sent.
        Assert.Equal("KL", birim.Kisaltma);
        var hizmet = (HizmetRes)((OkObjectResult)await api.Denetleyici<HizmetlerController>(k)
            .Ekle(new HizmetReq { Ad = "Kurulum " + ek, Fiyat = 250, KdvOrani = 20 })).Value!;
        // Price and VAT rate come back as the decimals 250 and 20.
        Assert.Equal((250m, 20m), (hizmet.Fiyat, hizmet.KdvOrani));
    }
}
