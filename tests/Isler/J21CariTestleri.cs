/*
 * Tests current-account (cari) flows through controllers in one scope. The first test creates a
 * customer type with a code template and a group, then bulk-adds accounts, where a bad row fails
 * without stopping the good one. It opens a till session with a cash payment type and checks a
 * collection against the balance, the statement and the balance list. The second test checks that
 * a received cheque moves to Tahsil only through its status endpoint, and that this step writes a
 * cari movement for the cheque amount.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J21CariTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Cari_acilir_tahsilat_alinir_ekstrede_bakiye_duser()
    {
        using var k = api.Kapsam();
        // This 6-character suffix goes into the name, phone and code prefix, so searching by it
        // finds only this run's account.
        var ek = Guid.NewGuid().ToString("N")[..6];
        var tur = (MusteriTuruRes)((OkObjectResult)await api.Denetleyici<MusteriTurleriController>(k)
            .Ekle(new MusteriTuruReq { Ad = "Toptan " + ek, KodOneki = "T" + ek, KodAyraci = "-", KodBasamak = 3 })).Value!;
        Assert.IsType<OkObjectResult>(await api.Denetleyici<CariGruplariController>(k).Ekle(new CariGrupReq { Ad = "Grup " + ek }));

        // Toplu cari: adsız satır doğrulamada düşer; kodu müşteri türünün şablonundan gelir.
        var cariler = api.Denetleyici<CarilerController>(k);
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await cariler.TopluEkle([
            new CariReq { Ad = "Cari " + ek, Telefon = "555" + ek, MusteriTuruId = tur.Id, AcilisBakiyesi = 300 },
            new CariReq { Ad = "", Telefon = "556" + ek }])).Value!;
        // One row succeeds and the row with an empty name fails.
        Assert.Equal((1, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        var bulunan = (CariAramaRes)((OkObjectResult)await cariler.Ara(CariTuru.Musteri, ek)).Value!;
        var cari = Assert.Single(bulunan.Kayitlar);
        // The code is built from the type's template: the counter 1 is padded to 3 digits.
        Assert.Equal($"T{ek}-001", cari.Kod);

        var nakit = (OdemeTipiRes)((OkObjectResult)await api.Denetleyici<OdemeTipleriController>(k)
            .Ekle(new OdemeTipiReq { Ad = "Nakit " + ek, NakitMi = true })).Value!;
        var kasa = api.Denetleyici<KasaOturumlariController>(k);
        // The collections below run while this till session is open.
        var oturum = (KasaOturumRes)((OkObjectResult)await kasa.Ac(new KasaOturumAcReq { Ad = "Kasa " + ek })).Value!;
        try
        {
            var hesap = api.Denetleyici<CariHesaplarController>(k);
            // Bakiyeyi aşan tahsilat reddedilir.
            Assert.Equal(409, ((ObjectResult)await hesap.Tahsilat(new CariTahsilatReq { CariId = cari.Id, OdemeTipiId = nakit.Id, Tutar = 500 })).StatusCode);
            // The 500 request above exceeds the opening balance of 300 and gets 409, while 120 is
            // accepted.
            var tahsilat = (CariHareketRes)((OkObjectResult)await hesap.Tahsilat(new CariTahsilatReq { CariId = cari.Id, OdemeTipiId = nakit.Id, Tutar = 120 })).Value!;
            // The running balance after collection is 300 − 120 = 180.
            Assert.Equal(180m, tahsilat.YuruyenBakiye);

            var ekstre = (CariEkstreRes)((OkObjectResult)await hesap.Ekstre(cari.Id)).Value!;
            var hareket = Assert.Single(ekstre.Hareketler);
            // Yürüyen bakiye açılış bakiyesinden başlar.
            Assert.Equal((CariHareketTuru.Tahsilat, 120m, 180m), (hareket.Tur, ekstre.Ozet.TahsilatToplami, hareket.YuruyenBakiye));
            // The statement summary shows the same 180 as the movement.
            Assert.Equal(180m, ekstre.Ozet.Bakiye);
            var bakiyeler = (IEnumerable<CariBakiyeRes>)((OkObjectResult)await hesap.Bakiyeler(true)).Value!;
            // The balance list agrees with the statement.
            Assert.Equal(180m, bakiyeler.Single(b => b.CariId == cari.Id).Bakiye);
        }
        finally
        {
            // The finally block closes the session even when an assertion fails, so no open
            // session is left for later tests in the collection.
            await kasa.Kapat(oturum.Id, new KasaOturumKapatReq { SayilanKapanisTutari = 120 });
        }
    }

    [Fact]
    public async Task Cek_tahsile_ekle_guncelleyle_gecemez_durum_ucuyla_cari_hareket_yazar()
    {
        using var k = api.Kapsam();
        var ek = Guid.NewGuid().ToString("N")[..6];
        var cari = (CariRes)((OkObjectResult)await api.Denetleyici<CarilerController>(k)
            .Ekle(new CariReq { Ad = "Cekli " + ek, Telefon = "557" + ek })).Value!;
        var cekler = api.Denetleyici<CekSenetlerController>(k);
        // A received cheque of 250 due today; it starts in Portfoyde.
        var istek = new CekSenetReq { Tur = CekSenetTuru.Cek, Yon = CekSenetYon.Alinan, CariId = cari.Id, Tutar = 250, VadeTarihi = DateTime.Today };
        var cek = (CekSenetRes)((OkObjectResult)await cekler.Ekle(istek)).Value!;

        // Tahsil/Ödendi yalnızca cari hareketi yazan durum ucundan verilir.
        istek.Durum = CekSenetDurumu.Tahsil;
        // Sending Durum = Tahsil in the add body is refused with 409.
        Assert.Equal(409, ((ObjectResult)await cekler.Ekle(istek)).StatusCode);
        // Update refuses the same status with 409.
        Assert.Equal(409, ((ObjectResult)await cekler.Guncelle(cek.Id, istek)).StatusCode);
        // A fresh scope reads through a new context, so the check sees the stored row rather than
        // anything tracked in scope k. The status must still be Portfoyde.
        using (var taze = api.Kapsam())
            Assert.Equal(CekSenetDurumu.Portfoyde, (await taze.ServiceProvider.GetRequiredService<RestoranDbContext>().CekSenetler.SingleAsync(c => c.Id == cek.Id)).Durum);

        // The status endpoint accepts Tahsil.
        Assert.IsType<OkObjectResult>(await cekler.DurumGuncelle(cek.Id, new CekSenetDurumReq { Durum = CekSenetDurumu.Tahsil }));
        var hareket = await k.ServiceProvider.GetRequiredService<RestoranDbContext>().CariHareketleri.SingleAsync(h => h.CariId == cari.Id);
        // That step writes one Borc movement for the cheque's 250.
        Assert.Equal((CariHareketTuru.Borc, 250m), (hareket.Tur, hareket.Tutar));
    }
}
