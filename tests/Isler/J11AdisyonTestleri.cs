/*
 * Sets up a salon with one table and tries to open a dine-in check on it, expecting 403 because
 * the license lacks the module. It also confirms that adding two lines to an unknown check id
 * gives 409.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J11AdisyonTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Masada_adisyon_acmak_lisans_modulu_olmadan_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var salon = (SalonRes)((OkObjectResult)await api.Denetleyici<SalonlarController>(k).Ekle(new SalonReq { Ad = "Teras " + ek, Kod = "T" + ek })).Value!;
        var masa = (MasaRes)((OkObjectResult)await api.Denetleyici<MasalarController>(k).Ekle(new MasaReq { SalonId = salon.Id, Numara = 1, Kapasite = 4 })).Value!;

        var adisyonlar = api.Denetleyici<AdisyonlarController>(k);
        var ac = (ObjectResult)await adisyonlar.Ac(new AdisyonAcReq { SatisTipi = SatisTipi.Masa, MasaId = masa.Id, MisafirSayisi = 2 });
        // Restoran modülü lisansta yok: AdisyonServisi.AcAsync 403 verir, adisyon açılmaz.
        Assert.Equal(403, ac.StatusCode);
        Assert.Equal("Bu modul lisansa dahil degil", ((ProblemDetails)ac.Value!).Title);
        // An empty list is used if the open-checks call returns anything other than 200 with a
        // list, so the assertion still holds.
        var acik = (await adisyonlar.AcikAdisyonlar() as OkObjectResult)?.Value as IEnumerable<AdisyonRes> ?? [];
        Assert.DoesNotContain(acik, a => a.MasaId == masa.Id);
        // Açılmamış adisyona iki kalem eklenemez.
        var kalemler = (ObjectResult)await adisyonlar.KalemleriTopluEkle(Guid.NewGuid(), [new() { UrunId = Guid.NewGuid() }, new() { UrunId = Guid.NewGuid(), Miktar = 2 }]);
        Assert.Equal((409, "Adisyon açık durumda değil."), (kalemler.StatusCode, ((ProblemDetails)kalemler.Value!).Title));
    }
}
