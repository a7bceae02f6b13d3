/*
 * Takes a purchase order from creation to delivery. It creates a supplier and one stock item, and
 * checks that an order with no lines is refused. It then places a two-line order: one line for the
 * existing item and one that creates a new item from YeniKalemAdi. Receiving before the order is
 * sent must give 409. After Gonder, receiving must mark the order delivered and raise both the
 * stock and the supplier's purchase total.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J23SatinAlmaTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Tedarikciye_siparis_verilir_teslim_alinir_stok_ve_hesap_artar()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var tedarikciler = api.Denetleyici<TedarikcilerController>(k);
        var tedarikci = (TedarikciRes)((OkObjectResult)await tedarikciler.Ekle(new TedarikciReq { Ad = "Tedarikçi " + ek })).Value!;
        var un = (StokKalemRes)((OkObjectResult)await api.Denetleyici<StokKalemleriController>(k)
            .Ekle(new StokKalemReq { Ad = "Un " + ek, Birim = StokBirim.Kg })).Value!;

        var siparisler = api.Denetleyici<SatinAlmaSiparisleriController>(k);
        // An order with no lines gets 400.
        Assert.Equal(400, ((ObjectResult)await siparisler.Olustur(new SatinAlmaSiparisiReq { TedarikciId = tedarikci.Id })).StatusCode);
        // Biri kayıtlı kalem, biri siparişte açılan yeni kalem.
        var siparis = (SatinAlmaSiparisiRes)((OkObjectResult)await siparisler.Olustur(new SatinAlmaSiparisiReq
        {
            TedarikciId = tedarikci.Id,
            Satirlar = [new() { StokKalemId = un.Id, Miktar = 10, BirimFiyat = 4 }, new() { YeniKalemAdi = "Yağ " + ek, Birim = StokBirim.Lt, Miktar = 5, BirimFiyat = 20 }]
        })).Value!;
        // Flour 10 × 4 = 40 plus oil 5 × 20 = 100 gives a total of 140.
        Assert.Equal(140m, siparis.ToplamTutar);
        // The receipt copies each order line's id and its full ordered amount, so the whole order
        // is delivered. The same request is sent both before and after sending the order.
        var teslim = new SatinAlmaTeslimReq { Satirlar = siparis.Satirlar.Select(s => new SatinAlmaTeslimSatiriReq { SatirId = s.Id, Miktar = s.Miktar }).ToList() };
        // Gönderilmemiş sipariş teslim alınamaz.
        Assert.Equal(409, ((ObjectResult)await siparisler.TeslimAl(siparis.Id, teslim)).StatusCode);

        // Gonder puts the order into the state TeslimAl needs; before this call, the same receipt
        // was refused with 409.
        Assert.IsType<OkObjectResult>(await siparisler.Gonder(siparis.Id));
        var alinan = (SatinAlmaSiparisiRes)((OkObjectResult)await siparisler.TeslimAl(siparis.Id, teslim)).Value!;
        Assert.Equal(SatinAlmaDurumu.TeslimAlindi, alinan.Durum);
        // Flour was created with no stock movement, so receiving 10 kg leaves MevcutMiktar at
        // exactly 10.
        Assert.Equal(10m, ((StokKalemRes)((OkObjectResult)await api.Denetleyici<StokKalemleriController>(k).Getir(un.Id)).Value!).MevcutMiktar);
        // default fills the second argument with its type's default. The supplier's purchase total
        // must match the order's 140.
        var hesap = (TedarikciHesapRes)((OkObjectResult)await tedarikciler.Hesap(tedarikci.Id, default)).Value!;
        Assert.Equal(140m, hesap.AlimToplami);
    }
}
