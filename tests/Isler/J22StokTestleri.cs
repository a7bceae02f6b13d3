/*
 * Tests stock items, movements, counts and transfers through controllers in one scope. The first
 * test bulk-adds items, posts entries and exits, and reads daily consumption from the stock
 * analysis. It then runs a count session whose shortfall both corrects the on-hand quantity and
 * adds to consumption. The second test sets the active branch by hand, sends a transfer between
 * two depots of that branch, and checks that the quantity counts as in transit until it is
 * received.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Stok;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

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
        // Three rows go in; the middle one has an empty name and fails.
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await kalemler.TopluEkle([
            new StokKalemReq { Ad = "Un " + ek, Birim = StokBirim.Kg }, new StokKalemReq { Ad = "" },
            new StokKalemReq { Ad = "Şeker " + ek, Birim = StokBirim.Kg }])).Value!;
        Assert.Equal((2, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        // Result rows are picked by Sira, the input position, so Un is 0 and Şeker is 2 whatever
        // order Satirlar has.
        var un = toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value;
        var seker = toplu.Satirlar.Single(s => s.Sira == 2).Id!.Value;

        var hareket = api.Denetleyici<StokHareketleriController>(k);
        // Un gets 10 in.
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Giris, Miktar = 10, BirimFiyat = 5 }));
        // Şeker gets 4 in.
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = seker, HareketTipi = StokHareketTipi.Giris, Miktar = 4, BirimFiyat = 2 }));
        // 3 go out of Un, leaving 10 − 3 = 7 on hand. An exit of 8 is then more than those 7.
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Cikis, Miktar = 3 }));
        // Eldekinden fazla çıkış reddedilir.
        Assert.Equal(409, ((ObjectResult)await hareket.Ekle(new StokHareketReq { StokKalemId = un, HareketTipi = StokHareketTipi.Cikis, Miktar = 8 })).StatusCode);

        // Stok analizinde Un'un bugünü de içeren toplam tüketimi: yalnız 3 birimlik çıkış, giriş tüketim değildir.
        async Task<decimal> UnTuketimi() => ((StokAnalizRes)((OkObjectResult)await hareket.Analiz(new StokAnalizSorgusu { Gun = 2 })).Value!)
            .Satirlar.Single(s => s.StokKalemId == un).ToplamTuketim;
        // Only the exit of 3 counts as consumption; the entry of 10 does not.
        Assert.Equal(3m, await UnTuketimi());

        var sayimlar = api.Denetleyici<StokSayimlariController>(k);
        var sayim = (SayimOturumuRes)((OkObjectResult)await sayimlar.Baslat(new SayimBaslatReq { Ad = "Sayım " + ek })).Value!;
        // Un is counted at 6 against 7 expected.
        await sayimlar.Giris(sayim.Id, new SayimGirisReq { StokKalemId = un, Miktar = 6 });
        // Şeker is counted at its expected 4.
        await sayimlar.Giris(sayim.Id, new SayimGirisReq { StokKalemId = seker, Miktar = 4 });
        // Closing the count session returns the report.
        var rapor = (SayimRaporuRes)((OkObjectResult)await sayimlar.Kapat(sayim.Id)).Value!;
        Assert.Equal(StokSayimDurumu.Kapandi, rapor.Durum);
        var satir = rapor.Satirlar.Single(s => s.StokKalemId == un);
        // The difference is counted minus expected: 6 − 7 = −1.
        Assert.Equal((7m, 6m, -1m), (satir.Beklenen, satir.Sayilan, satir.Fark));
        // Şeker's difference is 4 − 4 = 0.
        Assert.Equal(0m, rapor.Satirlar.Single(s => s.StokKalemId == seker).Fark);
        // After closing, Un's on-hand quantity becomes the counted 6.
        Assert.Equal(6m, ((StokKalemRes)((OkObjectResult)await kalemler.Getir(un)).Value!).MevcutMiktar);
        // 1 birimlik sayım açığı tüketimdir: günün tüketimini 1 artırır, düşürmez.
        Assert.Equal(4m, await UnTuketimi());
    }

    [Fact]
    public async Task Yoldaki_transfer_yolda_sayilir_teslim_alininca_sayilmaz()
    {
        using var k = api.Kapsam();
        // Denetleyiciler doğrudan çağrıldığında şube filtresi (SubeBaglamiFilter) çalışmaz; etkin şubeyi onun gibi
        // kullanıcının şubesine ayarla ki analiz "aktif şubeye gelen" transferleri görebilsin.
        var subeId = (await k.ServiceProvider.GetRequiredService<IAktifPersonelServisi>().GetirAsync())!.SubeId;
        // The active branch is set in this scope's provider, so the controllers below resolved
        // from k see it.
        k.ServiceProvider.GetRequiredService<IAktifSubeSaglayici>().Ayarla(subeId, false);
        var ek = Guid.NewGuid().ToString("N")[..6];
        var depo = (DepoRes)((OkObjectResult)await api.Denetleyici<DepolarController>(k).Ekle(new DepoReq { Ad = "Depo " + ek })).Value!;
        var kalem = (StokKalemRes)((OkObjectResult)await api.Denetleyici<StokKalemleriController>(k)
            .Ekle(new StokKalemReq { Ad = "Pirinç " + ek, Birim = StokBirim.Kg })).Value!;
        var hareket = api.Denetleyici<StokHareketleriController>(k);
        // 5 go in for the item in its own depot, so the transfer below has stock to send.
        Assert.IsType<OkObjectResult>(await hareket.Ekle(new StokHareketReq { StokKalemId = kalem.Id, HareketTipi = StokHareketTipi.Giris, Miktar = 5, BirimFiyat = 3 }));

        // Aynı şubede kalemin deposundan yeni depoya transfer: hedef şube etkin şubedir.
        var transferler = api.Denetleyici<StokTransferleriController>(k);
        // The transfer moves 2 from the item's depot to the new depot of the same branch.
        var transfer = (StokTransferRes)((OkObjectResult)await transferler.Gonder(new StokTransferReq
        {
            KaynakDepoId = kalem.DepoId, HedefDepoId = depo.Id,
            Satirlar = [new StokTransferSatiriReq { StokKalemId = kalem.Id, Miktar = 2 }]
        })).Value!;
        // A new transfer is Yolda, and its target branch is the active one.
        Assert.Equal((StokTransferDurumu.Yolda, subeId), (transfer.Durum, transfer.HedefSubeId));
        // Rows are matched by name, not by id, because receiving creates a second row with the
        // same name in the target depot.
        async Task<List<decimal>> Yoldakiler() => ((StokAnalizRes)((OkObjectResult)await hareket.Analiz(new StokAnalizSorgusu { Gun = 2 })).Value!)
            .Satirlar.Where(s => s.Ad == kalem.Ad).Select(s => s.YoldakiMiktar).ToList();
        // Before receipt there is one such row, with 2 in transit.
        Assert.Equal([2m], await Yoldakiler());

        // Teslim alınan miktar artık eldeki stoktadır; yolda sayılmaz (kaynak ve hedef depodaki satır).
        var teslim = (StokTransferRes)((OkObjectResult)await transferler.TeslimAl(transfer.Id, new StokTransferTeslimReq())).Value!;
        Assert.Equal(StokTransferDurumu.TeslimAlindi, teslim.Durum);
        // Both rows now show 0 in transit.
        Assert.Equal([0m, 0m], await Yoldakiler());
    }
}
