/*
 * Steps through KurulumController's setup wizard in one scope on the shared API database, without
 * a license key: status, first administrator, venue, catalog, kitchen and setup type. Each step
 * returns the updated KurulumDurumRes, so flags are checked right after the call that should set
 * them. A six-character GUID suffix keeps names unique across reruns.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J05KurulumTestleri(ApiFabrikasi api)
{
    /// <summary>
    /// Unwraps the value of an OkObjectResult. Any other result fails the test at the cast.
    /// </summary>
    private static T Deger<T>(IActionResult r) => (T)((OkObjectResult)r).Value!;

    [Fact]
    public async Task Kurulum_adimlari_salon_masa_ve_katalogu_kurar_lisanssiz_KDS_reddedilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var c = api.Denetleyici<KurulumController>(k);
        var durum = Deger<KurulumDurumRes>(await c.Durum());
        // At the start, neither a valid license nor a completed setup is expected.
        Assert.False(durum.LisansGecerliMi);
        Assert.False(durum.KurulumTamamMi);
        // sysadmin varken ikinci ilk yönetici açılamaz.
        Assert.Equal(409, ((ObjectResult)await c.Yonetici(new KurulumYoneticiReq { Ad = "A", Soyad = "B", KullaniciAdi = "j5" + ek, Sifre = "gizli1" })).StatusCode);

        // Three tables of capacity 4 in a new hall set both SalonVarMi and MasaVarMi.
        durum = Deger<KurulumDurumRes>(await c.Mekan(new KurulumMekanReq { SalonAdi = "Teras " + ek, MasaSayisi = 3, MasaKapasitesi = 4 }));
        Assert.True(durum.SalonVarMi && durum.MasaVarMi);
        durum = Deger<KurulumDurumRes>(await c.Katalog(new KurulumKatalogReq { KategoriAdi = "Corbalar " + ek, Urunler = [new KurulumUrunReq { Ad = "Mercimek", Fiyat = 90 }, new KurulumUrunReq { Ad = "Ezogelin", Fiyat = 95 }] }));
        Assert.True(durum.KategoriVarMi && durum.UrunVarMi);
        // KDS, Restoran lisans modülü ister.
        Assert.Equal(400, ((ObjectResult)await c.Mutfak(new KurulumMutfakReq { KdsKullanilacakMi = true, IstasyonAdi = "Sicak " + ek })).StatusCode);
        // A kitchen setup with only a printer passes. Random.Shared.Next(1, 250) yields 1 to 249
        // as the third octet, so the address changes from run to run.
        Assert.IsType<OkObjectResult>(await c.Mutfak(new KurulumMutfakReq { YaziciAdi = "Mutfak " + ek, YaziciAdresi = "10.9." + Random.Shared.Next(1, 250) + ".9" }));
        // Beklenen kurulum türü (ayar: Merkez) istekten üstündür.
        Assert.False(Deger<KurulumDurumRes>(await c.KurulumTuru(new KurulumTuruReq { SubeKurulumuMu = true })).SubeKurulumuMu);
    }
}
