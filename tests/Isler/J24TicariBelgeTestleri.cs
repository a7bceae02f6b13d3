/*
 * Tests trade documents and e-documents through controllers. A sales invoice in USD is built from
 * line items and checked for its total and the rate it stores, then approved. The e-document step
 * loads credits, saves sender settings and sends the invoice, using one credit, and refuses a
 * second send. Last, a plain-text API key is written straight into the settings row, and the
 * sensitive-data migration must encrypt it.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Guvenlik;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J24TicariBelgeTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Satis_faturasi_onaylanir_e_belge_kontorle_gonderilir()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var cari = (CariRes)((OkObjectResult)await api.Denetleyici<CarilerController>(k)
            .Ekle(new CariReq { Ad = "Cari " + ek, Telefon = "555" + ek[..4], VergiNo = "1234567890" })).Value!;
        var belgeler = api.Denetleyici<TicariBelgelerController>(k);
        // An invoice with no Kalemler is refused with 400.
        Assert.Equal(400, ((ObjectResult)await belgeler.Olustur(new TicariBelgeReq { BelgeTuru = BelgeTuru.SatisFaturasi, CariId = cari.Id, Tarih = DateTime.Today })).StatusCode);
        var belge = (TicariBelgeRes)((OkObjectResult)await belgeler.Olustur(new TicariBelgeReq
        {
            BelgeTuru = BelgeTuru.SatisFaturasi, CariId = cari.Id, Tarih = DateTime.Today, DovizKodu = "USD", Kur = 34.5678m,
            Kalemler = [new() { Sira = 1, HizmetAdi = "Servis", Miktar = 2, BirimFiyat = 50, KdvOrani = 20 },
                        new() { Sira = 2, HizmetAdi = "Kurulum", Miktar = 1, BirimFiyat = 100, KdvOrani = 20 }]
        })).Value!;
        // The lines total 2×50 + 1×100 = 200; 20% VAT adds 40, giving 240.
        Assert.Equal(240m, belge.GenelToplam);
        // Kur dört ondalığıyla saklanır.
        using (var k2 = api.Kapsam())
            Assert.Equal(34.5678m, ((TicariBelgeRes)((OkObjectResult)await api.Denetleyici<TicariBelgelerController>(k2).Getir(belge.Id)).Value!).Kur);
        // The invoice is approved before the e-document step.
        Assert.IsType<OkObjectResult>(await belgeler.Onayla(belge.Id));

        var kontor = api.Denetleyici<KontorController>(k);
        // Loading 5 credits returns the wallet balance after the load.
        var bakiye = ((KontorCuzdaniRes)((OkObjectResult)await kontor.Yukle(new KontorYukleReq { Miktar = 5 })).Value!).Bakiye;
        var eBelgeler = api.Denetleyici<EBelgelerController>(k);
        // Sender settings are saved first; the send below uses them.
        Assert.IsType<OkObjectResult>(await eBelgeler.AyarKaydet(new EBelgeAyarReq { Saglayici = EBelgeSaglayici.Mellanex, GondericiVkn = "9876543210", GondericiUnvan = "Test" }));
        var eBelge = (EBelgeRes)((OkObjectResult)await eBelgeler.Gonder(belge.Id)).Value!;
        // The sales invoice goes out as EFatura with status Gonderildi.
        Assert.Equal((EBelgeTipi.EFatura, EBelgeDurumu.Gonderildi), (eBelge.Tip, eBelge.Durum));
        // One send uses exactly one credit.
        Assert.Equal(bakiye - 1, ((KontorCuzdaniRes)((OkObjectResult)await kontor.Durum()).Value!).Bakiye);
        // Sending the same document again is refused with 409.
        Assert.Equal(409, ((ObjectResult)await eBelgeler.Gonder(belge.Id)).StatusCode);

        // Düz metin kalmış e-belge API anahtarı açılıştaki hassas veri göçüyle şifrelenir.
        using var k3 = api.Kapsam();
        var baglam = k3.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // IgnoreQueryFilters lets the row be found whatever query filters the model defines.
        var ayarId = await baglam.EBelgeAyarlari.IgnoreQueryFilters().Where(w => w.GondericiVkn == "9876543210").Select(s => s.Id).FirstAsync();
        // Raw SQL writes a plain value straight into the column, so the migration service has a
        // plain-text record to find.
        await baglam.Database.ExecuteSqlAsync($"UPDATE restoran.\"EBelgeAyarlari\" SET \"ApiAnahtari\" = {"duz-anahtar"} WHERE \"Id\" = {ayarId}");
        await k3.ServiceProvider.GetRequiredService<HassasVeriGocServisi>().DuzMetinKayitlariSifreleAsync();
        // After the migration, the stored value starts with "enc1:".
        Assert.StartsWith("enc1:", await baglam.Database.SqlQuery<string>($"SELECT \"ApiAnahtari\" AS \"Value\" FROM restoran.\"EBelgeAyarlari\" WHERE \"Id\" = {ayarId}").SingleAsync());
    }
}
