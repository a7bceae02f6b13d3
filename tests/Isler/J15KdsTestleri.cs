/*
 * Adds three kitchen display stations in bulk, one with an empty name. It checks that each created
 * station's queue comes back empty and that starting preparation of an unknown item gives 404.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J15KdsTestleri(ApiFabrikasi api)
{
    // Adisyon açılamadığı (lisans) için kuyruğa kalem düşmez: istasyonlar tanımlanır, kuyrukları boştur.
    [Fact]
    public async Task Istasyonlar_tanimlanir_kuyruklari_bos_gelir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await api.Denetleyici<KdsIstasyonlariController>(k)
            .TopluEkle([new KdsIstasyonReq { Ad = "Izgara " + ek, EkranVarMi = true }, new KdsIstasyonReq { Ad = "Bar " + ek }, new KdsIstasyonReq { Ad = "" }])).Value!;
        // Only the empty-name row fails; the other two stations are created.
        Assert.Equal((2, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));

        var kuyruk = api.Denetleyici<KdsKuyrugController>(k);
        // Boş liste 204 (NoContent) ile döner.
        foreach (var satir in toplu.Satirlar.Where(s => s.Basarili))
            Assert.IsType<NoContentResult>(await kuyruk.IstasyonKuyrugu(satir.Id!.Value));
        Assert.Equal(404, ((ObjectResult)await kuyruk.HazirlamayaBasla(Guid.NewGuid())).StatusCode);
    }
}
