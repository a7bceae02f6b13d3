/*
 * Holds two treasury tests. The first bulk-creates a cash box and moves money from it to a new
 * bank, expecting one outgoing cash movement and one incoming bank movement of equal amount. The
 * second writes a semicolon-separated rate file at api.KurDosyasi and checks that the rates are
 * read per single unit of currency.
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
public class J26HazineTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Kasa_ve_banka_acilir_virman_ikisine_hareket_yazar()
    {
        using var k = api.Kapsam();
        // Eight hex digits of a new Guid keep the names unique.
        var ek = Guid.NewGuid().ToString("N")[..8];
        // Toplu ekleme: boş adlı satır doğrulamada düşer, diğeri kaydedilir.
        var toplu = (TopluEklemeSonucRes)((OkObjectResult)await api.Denetleyici<KasalarController>(k)
            .TopluEkle([new KasaReq { Ad = "Kasa " + ek, AcilisBakiyesi = 500 }, new KasaReq { Ad = "" }])).Value!;
        Assert.Equal((1, 1), (toplu.BasariliSayisi, toplu.HataliSayisi));
        // Row 0 is the named box with an opening balance of 500.
        var kasaId = toplu.Satirlar.Single(s => s.Sira == 0).Id!.Value;
        var banka = (BankaRes)((OkObjectResult)await api.Denetleyici<BankalarController>(k).Ekle(new BankaReq { Ad = "Banka " + ek })).Value!;

        var virman = await api.Denetleyici<VirmanlarController>(k)
            .Ekle(new VirmanReq { Tarih = DateTime.Today, Tutar = 120, KaynakKasaId = kasaId, HedefBankaId = banka.Id, Aciklama = ek });
        // The transfer response names its source by the cash box's name.
        Assert.Equal("Kasa " + ek, ((VirmanRes)((OkObjectResult)virman).Value!).KaynakAdi);

        var db = k.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // SingleAsync requires exactly one movement for this box, so the 500 opening balance must
        // not add a movement row of its own.
        var kasaHareketi = await db.KasaHareketleri.SingleAsync(h => h.KasaId == kasaId);
        var bankaHareketi = await db.BankaHareketleri.SingleAsync(h => h.BankaId == banka.Id);
        // The cash side records Cikis 120 and the bank side records Giris 120.
        Assert.Equal((KasaHareketTuru.Cikis, 120m), (kasaHareketi.Tur, kasaHareketi.Tutar));
        Assert.Equal((BankaHareketTuru.Giris, 120m), (bankaHareketi.Tur, bankaHareketi.Tutar));
    }

    [Fact]
    public async Task Kurlar_merkez_bankasi_dosyasindan_birim_basina_okunur()
    {
        // Each line holds code, unit, buying rate, selling rate and name.
        await File.WriteAllLinesAsync(api.KurDosyasi, ["USD;1;38.10;38.25;ABD DOLARI", "JPY;100;25.50;25.70;JAPON YENI"]);
        using var k = api.Kapsam();
        var kurlar = api.Denetleyici<KurlarController>(k);
        var tumu = (IEnumerable<KurRes>)((OkObjectResult)await kurlar.Tumu(default)).Value!;
        // JPY is quoted per 100 units, so 25.50 / 100 = 0.255 and 25.70 / 100 = 0.257, while USD
        // with unit 1 stays the same. The results are sorted by code because the order is not
        // asserted.
        Assert.Equal([("JPY", 0.255m, 0.257m), ("USD", 38.10m, 38.25m)], tumu.Select(x => (x.Kod, x.Alis, x.Satis)).OrderBy(x => x.Kod));
        // The lookup ignores the case of the code, so "usd" finds USD. The name comes back as "ABD
        // Doları", not the file's upper-case text.
        Assert.Equal("ABD Doları", ((KurRes)((OkObjectResult)await kurlar.Kur("usd", default)).Value!).Ad);
        // An unknown code gives a bare 404.
        Assert.IsType<NotFoundResult>(await kurlar.Kur("XYZ", default));
    }
}
