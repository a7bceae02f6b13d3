/*
 * Builds a menu in one scope: a category with a code template, a tea whose code comes from that
 * template and which carries a required size group, and a toast with a manual code. It checks that
 * sending the groups again on update does not duplicate them. It also checks that a template taken
 * from the tea applies to the toast, that a combo links the two products, and that a recipe line
 * in grams reads in the stock item's kilograms.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J10MenuTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kategori_iki_urun_secenek_grubu_sablon_ve_kombo_kurulur()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6].ToUpperInvariant();
        var kategori = (UrunKategoriRes)((OkObjectResult)await api.Denetleyici<UrunKategorileriController>(k)
            .Ekle(new UrunKategoriReq { Ad = "Icecek " + ek, KodOneki = "I" + ek, KodAyraci = "-", KodBasamak = 3, SonrakiKodDegeri = 1 })).Value!;
        var urunler = api.Denetleyici<UrunlerController>(k);
        // Kodsuz ürün kategorinin şablonundan kod alır; seçenek grubu ürünle birlikte kurulur.
        var cayReq = new UrunReq
        {
            Ad = "Cay " + ek, KategoriId = kategori.Id, Fiyat = 20, KdvOrani = 10,
            SecenekGruplari = [new() { Ad = "Boy", Zorunlu = true, EnAzSecim = 1, EnCokSecim = 1, Secenekler = [new() { Ad = "Kucuk" }, new() { Ad = "Buyuk", EkFiyat = 5 }] }]
        };
        var cay = (UrunRes)((OkObjectResult)await urunler.Ekle(cayReq)).Value!;
        Assert.Equal("I" + ek + "-001", cay.UrunKodu);
        // Grupları yeniden gönderilen güncelleme onları çoğaltmaz.
        cayReq.UrunKodu = cay.UrunKodu;
        Assert.IsType<OkObjectResult>(await urunler.Guncelle(cay.Id, cayReq));
        var tost = (UrunRes)((OkObjectResult)await urunler.Ekle(new UrunReq { Ad = "Tost " + ek, UrunKodu = "T" + ek, KategoriId = kategori.Id, Fiyat = 60, KdvOrani = 10 })).Value!;
        // This reuses the toast's product code, so it conflicts even under a different name.
        Assert.Equal(409, ((ObjectResult)await urunler.Ekle(new UrunReq { Ad = "Tost 2", UrunKodu = "T" + ek, KategoriId = kategori.Id })).StatusCode);

        var gruplar = (IEnumerable<UrunSecenekGrubuRes>)((OkObjectResult)await api.Denetleyici<UrunSecenekGruplariController>(k).UruneGore(cay.Id)).Value!;
        var secenekler = (IEnumerable<UrunSecenekRes>)((OkObjectResult)await api.Denetleyici<UrunSecenekleriController>(k).UruneGore(cay.Id)).Value!;
        Assert.Equal("Boy", Assert.Single(gruplar).Ad);
        // Only the large option has an extra price, 5, so the sum over both options is 5, which
        // also shows no copies were made.
        Assert.Equal(5m, secenekler.Sum(s => s.EkFiyat));

        // Şablon çaydan alınır, tosta uygulanır; boş adlı şablon reddedilir.
        var sablonlar = api.Denetleyici<SecenekSablonlariController>(k);
        Assert.Equal(400, ((ObjectResult)await sablonlar.Olustur(new SecenekSablonOlusturReq { UrunId = cay.Id, Ad = " " })).StatusCode);
        var sablon = (SecenekSablonRes)((OkObjectResult)await sablonlar.Olustur(new SecenekSablonOlusturReq { UrunId = cay.Id, Ad = "Boylar " + ek })).Value!;
        Assert.IsType<OkResult>(await sablonlar.Uygula(sablon.Id, new SecenekSablonUygulaReq { UrunId = tost.Id }));
        var tostGruplari = (IEnumerable<UrunSecenekGrubuRes>)((OkObjectResult)await api.Denetleyici<UrunSecenekGruplariController>(k).UruneGore(tost.Id)).Value!;
        // After the template is applied, the toast has a single group named like the tea's.
        Assert.Equal("Boy", Assert.Single(tostGruplari).Ad);

        var kombo = (KomboBilesenRes)((OkObjectResult)await api.Denetleyici<KomboBilesenlerController>(k)
            .Ekle(new KomboBilesenReq { KomboUrunId = tost.Id, BilesenUrunId = cay.Id, Adet = 2 })).Value!;
        Assert.Equal(("Tost " + ek, "Cay " + ek), (kombo.KomboUrunAdi, kombo.BilesenUrunAdi));

        // Reçete satırı gram, stok kalemi kilogram: stok biriminde miktar çevrilmiş okunur.
        var peynir = (StokKalemRes)((OkObjectResult)await api.Denetleyici<StokKalemleriController>(k).Ekle(new StokKalemReq { Ad = "Peynir " + ek, Birim = StokBirim.Kg })).Value!;
        var recete = (UrunReceteRes)((OkObjectResult)await api.Denetleyici<UrunReceteleriController>(k)
            .Ekle(new UrunReceteReq { UrunId = tost.Id, StokKalemId = peynir.Id, Miktar = 150, Birim = StokBirim.Gr })).Value!;
        // 150 g against a stock item kept in kg reads as 150 / 1000 = 0.15.
        Assert.Equal(0.15m, recete.StokBirimindeMiktar);
    }
}
