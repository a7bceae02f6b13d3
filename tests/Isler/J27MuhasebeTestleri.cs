/*
 * Posts a balanced journal voucher and checks that an unbalanced one is refused. It reads the
 * trial balance, closes the period twice and expects only the first to succeed. It then deletes
 * the voucher and checks the trial balance again. Account codes get a random six-digit suffix, so
 * only this test's rows are checked.
 */
using Mellanex.Restoran.API.Controllers;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Tests.Api;
using Microsoft.AspNetCore.Mvc;

namespace Mellanex.Tests.Isler;

[Collection("Api")]
public class J27MuhasebeTestleri(ApiFabrikasi api)
{
    [Fact]
    public async Task Yevmiye_fisi_mizana_girer_donem_bir_kez_kapanir()
    {
        using var k = api.Kapsam();
        var c = api.Denetleyici<MuhasebeFisleriController>(k);
        var ek = Random.Shared.Next(100000, 999999).ToString();
        // Başka testlerin fişleriyle karışmasın diye eski, rastgele bir gün.
        var gun = new DateTime(1990, 1, 1).AddDays(Random.Shared.Next(3000));
        // Builds a voucher line whose account code is the base code, a dot and the suffix, for
        // example "100." plus the six digits.
        MuhasebeFisSatiriReq Satir(short sira, string kod, decimal borc, decimal alacak) =>
            new() { Sira = sira, HesapKodu = kod + "." + ek, Borc = borc, Alacak = alacak };

        // Debit 118 equals credits 100 + 18, so the voucher balances.
        var fis = await c.Olustur(new MuhasebeFisiReq { FisTuru = FisTuru.Mahsup, Tarih = gun,
            Satirlar = [Satir(1, "100", 118, 0), Satir(2, "600", 0, 100), Satir(3, "391", 0, 18)] });
        var fisRes = (MuhasebeFisiRes)((OkObjectResult)fis).Value!;
        Assert.Equal(3, fisRes.Satirlar.Count);
        // A 50 debit against a 40 credit does not balance and gets 400.
        var dengesiz = await c.Olustur(new MuhasebeFisiReq { FisTuru = FisTuru.Mahsup, Tarih = gun,
            Satirlar = [Satir(1, "100", 50, 0), Satir(2, "600", 0, 40)] });
        Assert.Equal(400, ((ObjectResult)dengesiz).StatusCode);

        var mizan = (IEnumerable<MizanSatiriRes>)((OkObjectResult)await c.Mizan()).Value!;
        // Balance is debit minus credit: account 100 gives 118 − 0 = 118 and account 600 gives 0 −
        // 100 = −100.
        Assert.Equal(118m, mizan.Single(m => m.HesapKodu == "100." + ek).Bakiye);
        Assert.Equal(-100m, mizan.Single(m => m.HesapKodu == "600." + ek).Bakiye);

        var kapanis = await c.DonemKapanisUygula(new DonemKapanisReq { Baslangic = gun, Bitis = gun });
        // Closing this one-day period creates two vouchers. Repeating the same range gets 409.
        Assert.Equal(2, ((DonemKapanisUygulamaRes)((OkObjectResult)kapanis).Value!).FisIdleri.Count);
        Assert.Equal(409, ((ObjectResult)await c.DonemKapanisUygula(new DonemKapanisReq { Baslangic = gun, Bitis = gun })).StatusCode);
        // Silinen fişin satırları mizandan düşer.
        Assert.IsType<OkResult>(await c.Sil(fisRes.Id));
        // The account drops out of the trial balance completely rather than showing a zero
        // balance.
        Assert.DoesNotContain((IEnumerable<MizanSatiriRes>)((OkObjectResult)await c.Mizan()).Value!, m => m.HesapKodu == "100." + ek);
    }
}
