using System.Text;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J18PazarYeriTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Ayar_tanimlanir_webhook_gizli_anahtari_denetlenir_gelen_siparis_kabul_edilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var ayarlar = api.Denetleyici<PazarYeriAyarlariController>(k);
        Assert.Equal(400, ((ObjectResult)await ayarlar.Ekle(new PazarYeriAyarReq { Platform = PazarYeriPlatform.Yemeksepeti, SaticiId = "s", ApiAnahtari = "a" })).StatusCode);
        var ayar = (PazarYeriAyarRes)((OkObjectResult)await ayarlar.Ekle(new PazarYeriAyarReq
        { Platform = PazarYeriPlatform.Yemeksepeti, SaticiId = "zincir", ApiAnahtari = "anahtar-" + ek, ApiSifresi = "sifre", WebhookGizliAnahtari = "gizli-" + ek })).Value!;
        try
        {
            Assert.DoesNotContain(ek, ayar.ApiAnahtariMaskeli);
            // Webhook: yanlış gizli anahtar 401; doğru anahtarla paket kimliği olmayan sipariş, platforma sorulmadan 400.
            using (var w = api.Kapsam())
            {
                var webhook = api.Denetleyici<PazarYeriWebhookController>(w);
                webhook.Request.Headers.Authorization = "yanlis";
                Assert.IsType<UnauthorizedResult>(await webhook.Yemeksepeti());
                webhook.Request.Headers.Authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("gizli-" + ek));
                webhook.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes("{\"order\":{}}"));
                Assert.IsType<BadRequestResult>(await webhook.Yemeksepeti());
                // Restoranın kendi teslimatı (VENDOR_DELIVERY) restoran kuryesine düşer.
                webhook.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes("{\"order\":{\"order_id\":\"W" + ek + "\",\"transport_type\":\"VENDOR_DELIVERY\"}}"));
                Assert.IsType<OkResult>(await webhook.Yemeksepeti());
            }

            // Platformdan gelen iki kalemli paket (webhook ve yoklamanın dış sunucudan sonraki adımı) kaydedilir ve kabul edilir.
            await k.ServiceProvider.GetRequiredService<IPazarYeriSiparisServisi>().DisPaketIsleAsync(PazarYeriPlatform.Yemeksepeti, new PazarYeriPaket
            { PaketId = "P" + ek, SiparisNo = ek, Durum = PazarYeriSiparisDurum.Yeni, TeslimatModeli = PazarYeriTeslimatModeli.PlatformKuryesi,
              KalemOzeti = "2x Cay, 1x Tost", ToplamTutar = 100, SiparisTarihi = DateTime.UtcNow });
            var siparisler = api.Denetleyici<PazarYeriSiparisleriController>(k);
            Assert.Equal(PazarYeriTeslimatModeli.RestoranKuryesi, ((IEnumerable<PazarYeriSiparisRes>)((OkObjectResult)await siparisler.AktifSiparisler()).Value!).Single(s => s.PaketId == "W" + ek).TeslimatModeli);
            var siparis = ((IEnumerable<PazarYeriSiparisRes>)((OkObjectResult)await siparisler.AktifSiparisler()).Value!).Single(s => s.PaketId == "P" + ek);
            Assert.Equal(400, ((ObjectResult)await siparisler.Iptal(siparis.Id, new PazarYeriIptalReq { NedenId = -1 })).StatusCode);
            var kabul = (PazarYeriSiparisRes)((OkObjectResult)await siparisler.KabulEt(siparis.Id, new PazarYeriKabulReq())).Value!;
            Assert.Equal(PazarYeriSiparisDurum.KabulEdildi, kabul.Durum);
            Assert.Equal(409, ((ObjectResult)await siparisler.TeslimEt(siparis.Id)).StatusCode);
        }
        finally
        {
            // Etkin ayar kalırsa yoklama servisi dış pazar yeri sunucusuna gider.
            await ayarlar.Sil(ayar.Id);
        }
    }
}
