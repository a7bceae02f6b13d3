/*
 * Runs branch operations directly on controllers in one service scope, against the first branch in
 * the database. It checks that adding or syncing branches and saving an unreachable central
 * address are refused. It then creates a category with two products, sets branch prices in bulk
 * and checks that a duplicate price conflicts. Last, it builds a sharing template from that
 * category and confirms that requests carrying an unsigned branch license are rejected.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Senkron;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J07SubeTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Sube_fiyatlari_ve_paylasim_sablonu_tanimlanir_lisanssiz_sube_istekleri_reddedilir()
    {
        using var k = api.Kapsam();
        // Six upper-case hex characters from a fresh GUID keep names and product codes unique
        // across runs that share one database.
        var ek = Guid.NewGuid().ToString("N")[..6].ToUpperInvariant();
        // Any existing branch will do; FirstAsync throws if the table is empty, so the test needs
        // at least one branch.
        var subeId = await k.ServiceProvider.GetRequiredService<RestoranDbContext>().Subeler.Select(s => s.Id).FirstAsync();
        var subeler = api.Denetleyici<SubelerController>(k);
        Assert.Equal(subeId, ((SubeRes)((OkObjectResult)await subeler.Getir(subeId)).Value!).Id);
        // Şubeler bayi panelinden gelir; şube listesi eşitlemesi lisans profilindeki izne bağlıdır.
        Assert.Equal(403, ((ObjectResult)await subeler.Ekle(new SubeReq())).StatusCode);
        Assert.Equal(403, ((ObjectResult)await subeler.Senkronla()).StatusCode);
        // Merkez adresi kaydedilmeden önce merkeze sorulur: dışarıdaki merkez yanıt vermez.
        Assert.Equal(502, ((ObjectResult)await subeler.DevralmaBaglantisiKaydet(new SubeBaglantiReq { Tur = SubeBaglantiTuru.SabitIp, Adres = "127.0.0.2" })).StatusCode);

        var kategori = (UrunKategoriRes)((OkObjectResult)await api.Denetleyici<UrunKategorileriController>(k).Ekle(new UrunKategoriReq { Ad = "Sube " + ek })).Value!;
        var urunler = api.Denetleyici<UrunlerController>(k);
        var cay = (UrunRes)((OkObjectResult)await urunler.Ekle(new UrunReq { Ad = "Cay " + ek, UrunKodu = "C" + ek, KategoriId = kategori.Id, Fiyat = 20 })).Value!;
        var kahve = (UrunRes)((OkObjectResult)await urunler.Ekle(new UrunReq { Ad = "Kahve " + ek, UrunKodu = "K" + ek, KategoriId = kategori.Id, Fiyat = 50 })).Value!;
        var fiyatlar = api.Denetleyici<SubeUrunFiyatlariController>(k);
        // Rows are numbered by their position in the submitted list, starting at 0, so Sira 1
        // below is the coffee price row.
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await fiyatlar.TopluEkle([new() { SubeId = subeId, UrunId = cay.Id, Fiyat = 25 }, new() { SubeId = subeId, UrunId = kahve.Id, Fiyat = 60 }])).Value!;
        Assert.Equal(2, toplu.BasariliSayisi);
        var fiyat = (SubeUrunFiyatRes)((OkObjectResult)await fiyatlar.Getir(toplu.Satirlar.First(s => s.Sira == 1).Id!.Value)).Value!;
        // MerkezFiyati is the product's own price of 50, and Fiyat is the branch override of 60
        // set just above.
        Assert.Equal((50m, 60m), (fiyat.MerkezFiyati, fiyat.Fiyat));
        // The bulk call already created a price for this branch and the tea, so a second one for
        // the same pair conflicts.
        Assert.Equal(409, ((ObjectResult)await fiyatlar.Ekle(new SubeUrunFiyatReq { SubeId = subeId, UrunId = cay.Id, Fiyat = 30 })).StatusCode);

        var paylasim = api.Denetleyici<MerkezPaylasimController>(k);
        // A name made only of whitespace is treated as empty and rejected.
        Assert.Equal(400, ((ObjectResult)await paylasim.SablonEkle(new PaylasimSablonuReq { Ad = " " })).StatusCode);
        var sablon = (PaylasimSablonuRes)((OkObjectResult)await paylasim.SablonEkle(new PaylasimSablonuReq { Ad = "Menu " + ek, KategoriIdleri = [kategori.Id] })).Value!;
        // One category is picked, and it holds both products added above, which gives the counts 1
        // and 2.
        Assert.Equal((1, 2), (sablon.KategoriSayisi, sablon.UrunSayisi));
        // Şube lisansı (X-Sube-Lisansi) imzasız: paylaşım isteği ve veri eşitlemesi reddedilir.
        Assert.Equal(403, ((ObjectResult)await paylasim.Istek("RBX1-SAHTE", new PaylasimIstekReq { SubeKimligi = "x", SablonId = sablon.Id.ToString(), SubeAdi = "Sube" })).StatusCode);
        // The sync endpoint takes the same header license and refuses the unsigned value with 403,
        // even for an empty package.
        Assert.Equal(403, ((ObjectResult)await api.Denetleyici<SubeSenkronController>(k).Esitle("RBX1-SAHTE", new SenkronPaketi())).StatusCode);
    }
}
