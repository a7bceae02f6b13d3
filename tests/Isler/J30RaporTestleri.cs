/*
 * Tests the day-end report and the license gate on sales reports. A session with no bills is
 * opened and closed to check the expected drawer amount and the shortfall, and an unknown session
 * must give 404. In a second session, one paid and one cancelled bill are saved straight through
 * the context, each with a complimentary item, to check that only paid bills feed the
 * complimentary total. Each sales report action must answer with the unlicensed-module problem.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J30RaporTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Gun_sonu_kapanan_kasanin_beklenen_tutarini_ve_farkini_verir_satis_raporlari_lisans_modulu_olmadan_reddedilir()
    {
        using var k = api.Kapsam();
        var kasa = api.Denetleyici<KasaOturumlariController>(k);
        var oturum = (KasaOturumRes)((OkObjectResult)await kasa.Ac(new KasaOturumAcReq { AcilisTutari = 150 })).Value!;
        // The session opens with 150 and closes with a count of 140.
        await kasa.Kapat(oturum.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 140 });

        var raporlar = api.Denetleyici<RaporlarController>(k);
        var gunSonu = (GunSonuRaporRes)((OkObjectResult)await raporlar.GunSonu(oturum.Id)).Value!;
        // With no bills, the expected amount equals the 150 opening amount. The difference is 140
        // − 150 = −10.
        Assert.Equal((KasaOturumDurum.Kapali, 0, 0m, 150m, -10m), (gunSonu.Durum, gunSonu.AdisyonSayisi, gunSonu.ToplamCiro, gunSonu.BeklenenKasaTutari, gunSonu.KasaFarki));
        // A random session id gives 404.
        Assert.Equal(404, ((ObjectResult)await raporlar.GunSonu(Guid.NewGuid())).StatusCode);

        // İkram toplamı da yalnız ödenmiş adisyonları sayar: ayrı bir oturumda ödenmiş (20) ve iptal (30) adisyonun ikram kalemleri.
        var ikramOturumu = (KasaOturumRes)((OkObjectResult)await kasa.Ac(new KasaOturumAcReq { AcilisTutari = 0 })).Value!;
        // The session is closed before its bills exist. The report reads the bills by session id
        // whatever its state.
        await kasa.Kapat(ikramOturumu.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 0 });
        var ctx = k.ServiceProvider.GetRequiredService<RestoranDbContext>();
        var ek = Guid.NewGuid().ToString("N")[..8];
        var urun = new Urun { UrunKodu = "IK" + ek, Ad = "Ikram " + ek, Kategori = new UrunKategori { Ad = "Ikram " + ek } };
        // Fis builds a Masa bill for the second session holding one complimentary item whose line
        // total is the given amount.
        Adisyon Fis(AdisyonDurum durum, decimal ikram) => new()
        {
            KasaOturumId = ikramOturumu.Id, AcanPersonelId = ikramOturumu.AcanPersonelId, Durum = durum, SatisTipi = SatisTipi.Masa, MisafirSayisi = 1,
            AcilisTarihi = DateTime.UtcNow.AddMinutes(-1), KapanisTarihi = DateTime.UtcNow,
            Kalemler = [new AdisyonKalem { Urun = urun, EkleyenPersonelId = ikramOturumu.AcanPersonelId, Miktar = 1, BirimFiyat = ikram, SatirToplam = ikram, Durum = KalemDurum.Ikram }]
        };
        // The two bills go in: paid with 20, cancelled with 30.
        ctx.Adisyonlar.AddRange(Fis(AdisyonDurum.Odendi, 20m), Fis(AdisyonDurum.Iptal, 30m));
        await ctx.SaveChangesAsync();
        // Only the paid bill counts, so the total is 20, not 50.
        Assert.Equal(20m, ((GunSonuRaporRes)((OkObjectResult)await raporlar.GunSonu(ikramOturumu.Id)).Value!).IkramToplami);

        // Satış raporları modülü eylemin içinde sorar; lisans anahtarı olmadığından Restoran kapalıdır.
        var bugun = DateTime.UtcNow.Date;
        // Every report here must return ProblemDetails with the title "Bu modul lisansa dahil
        // degil".
        foreach (var r in new[] { await raporlar.Kokpit(), await raporlar.SatisOzeti(bugun, bugun.AddDays(1)), await raporlar.UrunSatislari(bugun, bugun.AddDays(1)),
                     await raporlar.GunlukSatislar(bugun), await raporlar.Analiz(new AnalizSorgusuReq { BaslangicTarihi = bugun, BitisTarihi = bugun.AddDays(1), Modul = RaporModulu.HizliSatis }) })
            Assert.Equal("Bu modul lisansa dahil degil", ((ProblemDetails)((ObjectResult)r).Value!).Title);
    }
}
