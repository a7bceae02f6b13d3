/*
 * Exercises the cockpit report: paid restaurant bills of today must raise the daily turnover and
 * count, cancelled bills are counted separately, and open or quick-sale bills are left out.
 * Because the database is shared with other tests, the test reads the daily summary before and
 * after inserting and compares the differences. A pure test of the period calculator checks where
 * the previous monthly period ends.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class KokpitRaporServisiTestleri(KalicilikVeritabani vt)
{
    [Fact]
    public async Task Kokpit_bugun_odenen_restoran_adisyonlarini_toplar()
    {
        using var kapsam = vt.Kapsam();
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        var rapor = kapsam.ServiceProvider.GetRequiredService<IRaporServisi>();
        // Baseline taken before inserting, since other tests in the collection may already have
        // bills dated today.
        var once = await GunlukAsync(rapor);
        var (personelId, oturumId) = await KalicilikVeritabani.PersonelVeOturumAsync(ctx, PersonelRol.Kasiyer);
        // Local factory; an open bill gets no closing date and every other status closes now, with
        // the bill opened a minute earlier.
        Adisyon Fis(AdisyonDurum durum, SatisTipi tip, decimal tutar, decimal kdv) => new()
        {
            KasaOturumId = oturumId, AcanPersonelId = personelId, Durum = durum, SatisTipi = tip, GenelToplam = tutar, KdvTutari = kdv,
            MisafirSayisi = 1, AcilisTarihi = DateTime.UtcNow.AddMinutes(-1), KapanisTarihi = durum == AdisyonDurum.Acik ? null : DateTime.UtcNow
        };
        // Five bills: paid table 100 (VAT 10), paid package 50 (VAT 5), cancelled table 30, open
        // table 999 and paid quick-sale 70.
        ctx.Adisyonlar.AddRange(Fis(AdisyonDurum.Odendi, SatisTipi.Masa, 100m, 10m), Fis(AdisyonDurum.Odendi, SatisTipi.Paket, 50m, 5m),
            Fis(AdisyonDurum.Iptal, SatisTipi.Masa, 30m, 0m), Fis(AdisyonDurum.Acik, SatisTipi.Masa, 999m, 0m),
            Fis(AdisyonDurum.Odendi, SatisTipi.HizliSatis, 70m, 0m));
        await ctx.SaveChangesAsync();

        var sonra = await GunlukAsync(rapor);

        // Only the paid table and package bills count: 100 + 50 = 150, so the quick-sale 70 and
        // the open 999 must not reach the restaurant figure.
        Assert.Equal(once.NetCiro + 150m, sonra.NetCiro);
        // VAT-exclusive turnover is 150 minus VAT 15, which gives 135.
        Assert.Equal(once.KdvHaricCiro + 135m, sonra.KdvHaricCiro);
        Assert.Equal(once.AdisyonSayisi + 2, sonra.AdisyonSayisi);
        // The cancelled 30 is counted once as a cancellation and not in turnover.
        Assert.Equal((once.IptalAdisyonSayisi + 1, once.IptalTutari + 30m), (sonra.IptalAdisyonSayisi, sonra.IptalTutari));
    }

    [Fact]
    public void Aylik_onceki_donem_bu_ayin_basini_gecmez()
    {
        // Reference time is the 31st of a month: the previous monthly period is expected to run
        // from the first of the prior month up to the first of the current month, and not past the
        // start of this month.
        var aralik = KokpitDonemHesaplayici.AralikHesapla(RaporDonemi.Aylik, new DateTime(2026, 3, 31, 10, 0, 0));
        Assert.Equal((new DateTime(2026, 2, 1), new DateTime(2026, 3, 1)), (aralik.OncekiBaslangic, aralik.OncekiBitis));
    }

    /// <summary>
    /// Result! assumes the call succeeded; Single fails the test if the cockpit does not return
    /// exactly one daily period.
    /// </summary>
    private static async Task<DonemOzetRes> GunlukAsync(IRaporServisi rapor)
        => (await rapor.KokpitGetirAsync(RaporModulu.Restoran)).Result!.Donemler.Single(d => d.Donem == RaporDonemi.Gunluk);
}
