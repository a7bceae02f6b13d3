/*
 * Runs the QR menu flow through controllers taken from one scope. It creates a category and two
 * products, selects both for the menu with one price hidden, and previews the package that
 * results. It then expects the server save and publish calls to return 403. Last, it expects the
 * QR order endpoints to give an empty success or an error status. A random suffix on every name
 * and code lets the test find its own rows among data the other tests in the "Api" collection also
 * write.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J19QrMenuTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Qr_menu_secilir_onizlenir_yayin_lisansla_reddedilir_qr_siparis_hatalari()
    {
        using var k = api.Kapsam();
        // The suffix is the first six hex digits of a new Guid, upper-cased, so codes such as "QC"
        // plus the suffix differ on each run.
        var ek = Guid.NewGuid().ToString("N")[..6].ToUpperInvariant();
        var kategori = (UrunKategoriRes)((OkObjectResult)await api.Denetleyici<UrunKategorileriController>(k).Ekle(new UrunKategoriReq { Ad = "Qr " + ek })).Value!;
        var urunler = api.Denetleyici<UrunlerController>(k);
        var cay = (UrunRes)((OkObjectResult)await urunler.Ekle(new UrunReq { Ad = "Cay " + ek, UrunKodu = "QC" + ek, KategoriId = kategori.Id, Fiyat = 20 })).Value!;
        var tost = (UrunRes)((OkObjectResult)await urunler.Ekle(new UrunReq { Ad = "Tost " + ek, UrunKodu = "QT" + ek, KategoriId = kategori.Id, Fiyat = 60 })).Value!;

        var qr = api.Denetleyici<QrMenuController>(k);
        // Sira sets display order, and only the second selection sets FiyatGizli, so the status
        // must list just the toast product as price-hidden.
        var durum = (QrMenuDurumRes)((OkObjectResult)await qr.Secimler([new() { UrunId = cay.Id, Sira = 1 }, new() { UrunId = tost.Id, Sira = 2, FiyatGizli = true }])).Value!;
        Assert.Equal(2, durum.SeciliUrunSayisi);
        Assert.Equal([tost.Id], durum.FiyatiGizliUrunIdleri);
        // Onizleme(null) builds the package. Sorting this category's products by Sira must give
        // Cay then Tost, the order given in the selection.
        var paket = (QrMenuPaketi)((OkObjectResult)await qr.Onizleme(null)).Value!;
        var urunlerPakette = paket.Kategoriler.Single(c => c.Id == kategori.Id).Urunler;
        Assert.Equal(["Cay " + ek, "Tost " + ek], urunlerPakette.OrderBy(u => u.Sira).Select(u => u.Ad));
        // Sunucuya kayıt ve yayın QrMenu lisans modülü ister (servis içinde denetlenir).
        Assert.Equal(403, ((ObjectResult)await qr.Kayit(new QrMenuKayitReq())).StatusCode);
        Assert.Equal(403, ((ObjectResult)await qr.Gonder(null)).StatusCode);

        // QR siparişleri QR sunucusundan gelir; yerelde bekleyen yok, hatalı istekler reddedilir.
        var siparisler = api.Denetleyici<QrSiparisleriController>(k);
        // Only success is checked, because the content of the pending list is not asserted.
        Assert.IsType<OkObjectResult>(await siparisler.Bekleyenler());
        Assert.Equal(404, ((ObjectResult)await siparisler.Getir(Guid.NewGuid())).StatusCode);
        // A whitespace-only reason gets 400 even though the order id is random and unknown, so the
        // blank reason is refused before any not-found answer.
        Assert.Equal(400, ((ObjectResult)await siparisler.Reddet(Guid.NewGuid(), new QrSiparisRedReq { Neden = " " })).StatusCode);
        // A waiter token for an unknown table id gets 404.
        Assert.Equal(404, ((ObjectResult)await siparisler.GarsonJetonu(new QrGarsonJetonReq { MasaId = Guid.NewGuid(), GecerlilikDakikasi = 30 })).StatusCode);
    }
}
