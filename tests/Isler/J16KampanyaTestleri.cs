/*
 * Checks that an empty name gives 400, then creates a 10 percent campaign tied to a coupon. It
 * evaluates the same two-line cart with the right coupon, with no coupon and with a different
 * coupon.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J16KampanyaTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kuponlu_yuzde_kampanya_iki_kalemli_sepete_uygulanir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var kampanyalar = api.Denetleyici<KampanyalarController>(k);
        Assert.Equal(400, ((ObjectResult)await kampanyalar.Olustur(new KampanyaReq { Ad = "" })).StatusCode);
        var kampanya = (KampanyaRes)((OkObjectResult)await kampanyalar.Olustur(new KampanyaReq
        {
            Ad = "Yuzde10 " + ek, EtkiTipi = KampanyaEtkiTipi.YuzdeIndirim, EtkiDegeri = 10,
            KuponKodu = "K" + ek
        })).Value!;

        // Builds a fresh cart on each call; the lines total 40 + 2 × 30 = 100, so 10 percent gives
        // a discount of 10.
        KampanyaDegerlendirReq Sepet(string? kupon) => new()
        {
            SatisTipi = SatisTipi.Masa, KuponKodu = kupon,
            Kalemler = [new() { UrunId = Guid.NewGuid(), BirimFiyat = 40, Miktar = 1, SatirToplam = 40 }, new() { UrunId = Guid.NewGuid(), BirimFiyat = 30, Miktar = 2, SatirToplam = 60 }]
        };
        var sonuc = (KampanyaDegerlendirRes)((OkObjectResult)await kampanyalar.Degerlendir(Sepet("K" + ek))).Value!;
        Assert.Equal(10m, sonuc.Kampanyalar.Single(s => s.KampanyaId == kampanya.Id).IndirimTutari);
        var kuponsuz = (KampanyaDegerlendirRes)((OkObjectResult)await kampanyalar.Degerlendir(Sepet(null))).Value!;
        // Without the coupon, and below with a different code, the campaign is left out of the
        // results rather than listed with a zero discount.
        Assert.DoesNotContain(kuponsuz.Kampanyalar, s => s.KampanyaId == kampanya.Id);
        var baskaKupon = (KampanyaDegerlendirRes)((OkObjectResult)await kampanyalar.Degerlendir(Sepet("BASKA"))).Value!;
        Assert.DoesNotContain(baskaKupon.Kampanyalar, s => s.KampanyaId == kampanya.Id);
    }
}
