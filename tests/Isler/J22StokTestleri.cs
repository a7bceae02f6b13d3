using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J22StokTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kalemlere_giris_cikis_yapilir_sayim_farkiyla_kapanir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        Assert.IsType<OkObjectResult>(await api.Denetleyici<DepolarController>(k).Ekle(new DepoReq { Ad = "Depo " + ek }));
        var kalemler = api.Denetleyici<StokKalemleriController>(k);
        // The middle row has no name and fails. Sira keeps the input index, so the saved rows are
        // found at 0 and 2.
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await kalemler.TopluEkle([
            new StokKalemReq { Ad = "Un " + ek, Birim = StokBirim.Kg }, new StokKalemReq { Ad = "" },
            new StokKalemReq { Ad = "Şeker " + ek, Birim = StokBirim.Kg }])).Value!;
        Assert.Equal((2, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        var un = toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value;
        var seker = toplu.Satirlar.Single(s => s.Sira == 2).Id!.Value;

        var hareket = api.Denetleyici<StokHareketleriController>(k);
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Giris, Miktar = 10, BirimFiyat = 5 }));
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = seker, HareketTipi = StokHareketTipi.Giris, Miktar = 4, BirimFiyat = 2 }));
        // 10 in minus 3 out leaves 7 units of flour.
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Cikis, Miktar = 3 }));
        // Eldekinden fazla çıkış reddedilir.
        Assert.Equal(409, ((ObjectResult)await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Cikis, Miktar = 8 })).StatusCode);

        var sayimlar = api.Denetleyici<StokSayimlariController>(k);
        var sayim = (SayimOturumuRes)((OkObjectResult)await sayimlar.Baslat(new SayimBaslatReq { Ad = "Sayım " + ek })).Value!;
        // Counts are recorded per item in the session; their results are not checked.
        await sayimlar.Giris(sayim.Id, new SayimGirisReq { StokKalemId = un, Miktar = 6 });
        await sayimlar.Giris(sayim.Id, new SayimGirisReq { StokKalemId = seker, Miktar = 4 });
        var rapor = (SayimRaporuRes)((OkObjectResult)await sayimlar.Kapat(sayim.Id)).Value!;
        Assert.Equal(StokSayimDurumu.Kapandi, rapor.Durum);
        var satir = rapor.Satirlar.Single(s => s.StokKalemId == un);
        // Expected 7, counted 6: the difference is counted minus expected, -1.
        Assert.Equal((7m, 6m, -1m), (satir.Beklenen, satir.Sayilan, satir.Fark));
        // Sugar had 4 in and 4 counted, so there is no difference.
        Assert.Equal(0m, rapor.Satirlar.Single(s => s.StokKalemId == seker).Fark);
        // Closing the count sets the stock to the counted 6.
        Assert.Equal(6m, ((StokKalemRes)((OkObjectResult)await kalemler.Getir(un)).Value!).MevcutMiktar);
    }
}
