/*
 * Drives the marketplace integration against the factory's external server, which is configured
 * here with seller and client credentials. Two platform settings are saved, and a Yemeksepeti
 * webhook is checked for auth and body. Orders placed on the server are awaited until the polling
 * service pulls them in. One order is stepped through to delivery and the other is cancelled. The
 * test then reads the new statuses back from the server, sets store status on both platforms, and
 * deletes the settings in finally.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json.Nodes;
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J18PazarYeriTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Platformlardaki_siparisler_yoklamayla_gelir_adimlari_platforma_islenir_magaza_durumu_ayarlanir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        // A random suffix per run keeps the seller, chain, store and client ids in the shared
        // server configuration apart from other runs.
        string satici = "T" + ek, zincir = "Z" + ek, magaza = "M" + ek, istemci = "ys-" + ek;
        // The server accepts this seller with the credentials "anahtar:sifre"; the setting below
        // first uses a wrong password.
        api.DisSunucu.Configuration["TrendyolGo:Saticilar:" + satici] = "anahtar:sifre";
        api.DisSunucu.Configuration["Yemeksepeti:Istemciler:" + istemci] = "sifre";
        var ayarlar = api.Denetleyici<PazarYeriAyarlariController>(k);
        // A Yemeksepeti setting with no store id and no password is refused with 400.
        Assert.Equal(400, ((ObjectResult)await ayarlar.Ekle(new PazarYeriAyarReq { Platform = PazarYeriPlatform.Yemeksepeti, SaticiId = "s", ApiAnahtari = "a" })).StatusCode);
        // Kept in a variable because it is sent again later with the right password.
        var tgoIstek = new PazarYeriAyarReq { Platform = PazarYeriPlatform.TrendyolGo, SaticiId = satici, MagazaId = magaza, ApiAnahtari = "anahtar", ApiSifresi = "yanlis" };
        var tgo = (PazarYeriAyarRes)((OkObjectResult)await ayarlar.Ekle(tgoIstek)).Value!;
        var ys = (PazarYeriAyarRes)((OkObjectResult)await ayarlar.Ekle(new PazarYeriAyarReq
        { Platform = PazarYeriPlatform.Yemeksepeti, SaticiId = zincir, MagazaId = magaza, ApiAnahtari = istemci, ApiSifresi = "sifre", WebhookGizliAnahtari = "gizli-" + ek })).Value!;
        try
        {
            // The response holds only a masked key, which does not contain the client id.
            Assert.DoesNotContain(istemci, ys.ApiAnahtariMaskeli);
            var siparisler = api.Denetleyici<PazarYeriSiparisleriController>(k);
            // Returns an empty list when the call is not a 200 with a list, so the polling loop
            // below can keep retrying.
            async Task<List<PazarYeriSiparisRes>> Aktif() => (await siparisler.AktifSiparisler()) is OkObjectResult { Value: IEnumerable<PazarYeriSiparisRes> l } ? l.ToList() : [];
            // Webhook: yanlış gizli anahtar 401; paket kimliği olmayan sipariş 400; restoranın kendi teslimatı (VENDOR_DELIVERY) restoran kuryesine düşer.
            using (var w = api.Kapsam())
            {
                // The webhook controller is created in its own scope, which is disposed after
                // these three calls.
                var webhook = api.Denetleyici<PazarYeriWebhookController>(w);
                webhook.Request.Headers.Authorization = "yanlis";
                Assert.IsType<UnauthorizedResult>(await webhook.Yemeksepeti());
                // Basic scheme with the base64 of the webhook secret alone passes the check; the
                // body has an order without order_id, so the answer is 400.
                webhook.Request.Headers.Authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("gizli-" + ek));
                webhook.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes("{\"order\":{}}"));
                Assert.IsType<BadRequestResult>(await webhook.Yemeksepeti());
                webhook.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes("{\"order\":{\"order_id\":\"W" + ek + "\",\"transport_type\":\"VENDOR_DELIVERY\"}}"));
                Assert.IsType<OkResult>(await webhook.Yemeksepeti());
            }
            // The webhook order is found without waiting for polling, and its VENDOR_DELIVERY
            // transport maps to the restaurant's courier.
            Assert.Equal(PazarYeriTeslimatModeli.RestoranKuryesi, (await Aktif()).Single(s => s.PaketId == "W" + ek).TeslimatModeli);

            async Task<List<MagazaDurumRes>> Durumlar() => ((IEnumerable<MagazaDurumRes>)((OkObjectResult)await siparisler.MagazaDurumlari()).Value!).ToList();
            // Yanlış şifre: platform isteği reddeder, mağaza durumu "ulaşılamadı" olarak döner.
            Assert.True((await Durumlar()).Single(d => d.Platform == PazarYeriPlatform.TrendyolGo).UlasilamadiMi);
            tgoIstek.ApiSifresi = "sifre";
            // From here on the same setting holds the right password for polling and for the step
            // calls.
            Assert.IsType<OkObjectResult>(await ayarlar.Guncelle(tgo.Id, tgoIstek));

            // Müşteriler platformlarda sipariş verir; program kendi yoklamasıyla (20 sn) çeker.
            using var http = new HttpClient { BaseAddress = new Uri(api.DisSunucuAdresi + "/") };
            // Posts JSON to the server, fails the test on a non-success status and parses the
            // reply.
            async Task<JsonNode> Gonder(string yol, object govde) => JsonNode.Parse(await (await http.PostAsJsonAsync(yol, govde)).EnsureSuccessStatusCode().Content.ReadAsStringAsync())!;
            // Places a Trendyol Go package for this seller and store, with two lines and a total
            // of 80; the reply gives the package id.
            var paketId = (string)(await Gonder($"trendyolgo/suppliers/{satici}/packages", new { storeId = magaza, totalPrice = 80, lines = new[] { new { name = "Cay" }, new { name = "Tost" } } }))["id"]!;
            // Places a Yemeksepeti order on this chain and store, with the total given as the
            // string "120.50".
            var siparisId = (string)(await Gonder($"yemeksepeti/v2/chains/{zincir}/vendors/{magaza}/orders", new { items = new[] { new { sku = "PIDE" } }, payment = new { order_total = "120.50" } }))["order_id"]!;
            List<PazarYeriSiparisRes> aktif = [];
            // Checks every 500 ms for up to 60 seconds until both orders appear; if they do not,
            // the Single calls below fail.
            for (var bitis = DateTime.UtcNow.AddSeconds(60); aktif.Count < 2 && DateTime.UtcNow < bitis; await Task.Delay(500))
                aktif = (await Aktif()).Where(s => s.PaketId == paketId || s.PaketId == siparisId).ToList();
            var t = aktif.Single(s => s.PaketId == paketId);
            var y = aktif.Single(s => s.PaketId == siparisId);
            // Each line becomes "1x name", and the lines are joined with "; ".
            Assert.Equal(("1x Cay; 1x Tost", 80m), (t.KalemOzeti, t.ToplamTutar));
            // No transport type was sent with this order, and it is read as the platform's
            // courier; the string total parses to 120.50.
            Assert.Equal((PazarYeriTeslimatModeli.PlatformKuryesi, 120.50m), (y.TeslimatModeli, y.ToplamTutar));

            // Awaits a step and returns the order's new status; the cast fails the test if the
            // step did not return 200.
            async Task<PazarYeriSiparisDurum> Adim(Task<ActionResult> islem) => ((PazarYeriSiparisRes)((OkObjectResult)await islem).Value!).Durum;
            // The 15-minute preparation time is checked later on the server side.
            Assert.Equal(PazarYeriSiparisDurum.KabulEdildi, await Adim(siparisler.KabulEt(t.Id, new PazarYeriKabulReq { HazirlikSuresiDk = 15 })));
            Assert.Equal(PazarYeriSiparisDurum.Hazir, await Adim(siparisler.Hazir(t.Id)));
            Assert.Equal(PazarYeriSiparisDurum.YolaCikti, await Adim(siparisler.YolaCikti(t.Id)));
            Assert.Equal(PazarYeriSiparisDurum.TeslimEdildi, await Adim(siparisler.TeslimEt(t.Id)));
            // Teslim edilen sipariş son durumdadır; yeni bir adım çakışma verir.
            Assert.Equal(409, ((ObjectResult)await siparisler.Iptal(t.Id, new PazarYeriIptalReq { NedenId = 622 })).StatusCode);
            // A negative reason id is refused with 400 and leaves the order as it was, so it can
            // still be accepted next.
            Assert.Equal(400, ((ObjectResult)await siparisler.Iptal(y.Id, new PazarYeriIptalReq { NedenId = -1 })).StatusCode);
            await Adim(siparisler.KabulEt(y.Id, new PazarYeriKabulReq()));
            // Delivering an order that has only been accepted conflicts with 409, while cancelling
            // it is still allowed.
            Assert.Equal(409, ((ObjectResult)await siparisler.TeslimEt(y.Id)).StatusCode);
            Assert.Equal(PazarYeriSiparisDurum.IptalEdildi, await Adim(siparisler.Iptal(y.Id, new PazarYeriIptalReq { NedenId = 622 })));

            // Platformlar yeni durumları gösterir.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("anahtar:sifre")));
            var paket = JsonNode.Parse(await http.GetStringAsync($"trendyolgo/integrator/order/meal/suppliers/{satici}/packages"))!["content"]![0]!;
            // The package shows as delivered, with the preparation time of 15 sent at the accept
            // step.
            Assert.Equal(("Delivered", 15), ((string)paket["packageStatus"]!, (int)paket["preparationTime"]!));
            // Yemeksepeti reads need a bearer token from the client-credentials grant, using the
            // client id and password configured above.
            var jeton = (string)JsonNode.Parse(await (await http.PostAsync("yemeksepeti/v2/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
            { ["grant_type"] = "client_credentials", ["client_id"] = istemci, ["client_secret"] = "sifre" }))).Content.ReadAsStringAsync())!["access_token"]!;
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", jeton);
            var siparis = JsonNode.Parse(await http.GetStringAsync($"yemeksepeti/v2/chains/{zincir}/orders/{siparisId}"))!["order"]!;
            // The cancelled order shows status CANCELLED, reason CLOSED, and NOT_FOUND on its
            // item.
            Assert.Equal(("CANCELLED", "CLOSED", "NOT_FOUND"), ((string)siparis["status"]!, (string)siparis["cancellation"]!["reason"]!, (string)siparis["items"]![0]!["status"]!));

            // Mağaza durumu platformda ayarlanır ve oradan geri okunur.
            MagazaDurumu Ayarla(ActionResult r) => ((MagazaDurumRes)((OkObjectResult)r).Value!).Durum;
            // Asking Trendyol Go to close for today comes back as closed with no end, while
            // Yemeksepeti keeps closed-today.
            Assert.Equal(MagazaDurumu.SuresizKapali, Ayarla(await siparisler.MagazaDurumuAyarla(PazarYeriPlatform.TrendyolGo, new MagazaDurumReq { Durum = MagazaDurumu.BugunKapali })));
            Assert.Equal(MagazaDurumu.BugunKapali, Ayarla(await siparisler.MagazaDurumuAyarla(PazarYeriPlatform.Yemeksepeti, new MagazaDurumReq { Durum = MagazaDurumu.BugunKapali })));
            // Read back in platform order, both stores are reachable and report their platform
            // states.
            Assert.Equal([("CLOSED", false), ("CLOSED_TODAY", false)], (await Durumlar()).OrderBy(d => d.Platform).Select(d => (d.PlatformDurumu, d.UlasilamadiMi)));
        }
        finally
        {
            // Etkin ayar kalırsa yoklama servisi her 20 sn'de platforma gider.
            await ayarlar.Sil(tgo.Id);
            await ayarlar.Sil(ys.Id);
        }
    }
}
