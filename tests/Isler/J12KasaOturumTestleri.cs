/*
 * Defines two payment types in bulk, stores Iyzico parameters on the card type, then opens a cash
 * session. It reads the session's live state and its pre-close check, closes it, and confirms that
 * both a second open and a second close are refused with 409.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J12KasaOturumTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Odeme_tipleri_tanimlanir_kasa_acilir_anlik_durumu_gorunur_kapanir_ikinci_kapanis_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var tipler = api.Denetleyici<OdemeTipleriController>(k);
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await tipler.TopluEkle([new OdemeTipiReq { Ad = "Nakit " + ek }, new OdemeTipiReq { Ad = "Kart " + ek, Tur = OdemeTuru.KrediKarti }])).Value!;
        Assert.Equal(2, toplu.BasariliSayisi);
        // The security key value carries a unique marker, so the test can check that it is never
        // echoed back in the response.
        var parametreler = new OdemeParametreleriReq { Saglayici = OdemeSaglayicisi.Iyzico, Parametreler = new() { ["apiAdresi"] = "https://sandbox-api.iyzipay.com", ["apiAnahtari"] = "k" + ek, ["guvenlikAnahtari"] = "gizli" + ek } };
        var kart = (OdemeParametreleriRes)((OkObjectResult)await tipler.ParametreleriKaydet(toplu.Satirlar.ElementAt(1).Id!.Value, parametreler)).Value!;
        Assert.Equal((OdemeSaglayicisi.Iyzico, "k" + ek), (kart.Saglayici, kart.Parametreler["apiAnahtari"]));
        // The API key comes back as sent, but the stored secret appears in no returned parameter
        // value.
        Assert.DoesNotContain("gizli" + ek, kart.Parametreler.Values);
        // The first row was sent without a Tur, and saving provider parameters on it gives 400,
        // while the credit-card row accepted them.
        Assert.Equal(400, ((ObjectResult)await tipler.ParametreleriKaydet(toplu.Satirlar.First().Id!.Value, parametreler)).StatusCode);

        var kasa = api.Denetleyici<KasaOturumlariController>(k);
        var acik = (KasaOturumRes)((OkObjectResult)await kasa.Ac(new KasaOturumAcReq { AcilisTutari = 250, Ad = "Kasa " + ek })).Value!;
        Assert.Equal(KasaOturumDurum.Acik, acik.Durum);
        // A second open while a session is already open conflicts, even with a different amount
        // and no name.
        Assert.Equal(409, ((ObjectResult)await kasa.Ac(new KasaOturumAcReq { AcilisTutari = 1 })).StatusCode);
        var anlik = (KasaAnlikOzetRes)((OkObjectResult)await kasa.AnlikDurum()).Value!;
        // With no sales yet, the expected cash equals the opening amount of 250.
        Assert.Equal(250m, anlik.Kasalar.Single(s => s.KasaOturumId == acik.Id).BeklenenNakit);
        var onKontrol = (KasaKapanisOnKontrolRes)((OkObjectResult)await kasa.KapanisOnKontrol(acik.Id)).Value!;
        Assert.True(onKontrol.KapatilabilirMi);

        var kapali = (KasaOturumRes)((OkObjectResult)await kasa.Kapat(acik.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 240 })).Value!;
        Assert.Equal(KasaOturumDurum.Kapali, kapali.Durum);
        // The counted 240 is stored as given, and the 10 short of the expected 250 does not stop
        // the close.
        Assert.Equal(240m, kapali.SayilanKapanisTutari);
        Assert.Equal(409, ((ObjectResult)await kasa.Kapat(acik.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 1 })).StatusCode);
    }
}
