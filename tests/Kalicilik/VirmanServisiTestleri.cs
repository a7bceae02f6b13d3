using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class VirmanServisiTestleri(KalicilikVeritabani vt)
{
    [Fact]
    public async Task Virman_tutari_kasadan_cikis_bankaya_giris_olarak_yazar()
    {
        using var kapsam = vt.Kapsam();
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        var kasa = new Kasa { Ad = "Ana kasa" };
        var banka = new Banka { Ad = "Vadesiz" };
        ctx.AddRange(kasa, banka);
        await ctx.SaveChangesAsync();

        var sonuc = await kapsam.ServiceProvider.GetRequiredService<IVirmanServisi>()
            .AddAsync(new VirmanReq { Tarih = DateTime.Now, Tutar = 250m, KaynakKasaId = kasa.Id, HedefBankaId = banka.Id });

        Assert.True(sonuc.IsSuccess, sonuc.Msg);
        Assert.Equal(("Ana kasa", "Vadesiz"), (sonuc.Result!.KaynakAdi, sonuc.Result.HedefAdi));
        var cikis = Assert.Single(await ctx.KasaHareketleri.Where(w => w.KasaId == kasa.Id).ToListAsync());
        var giris = Assert.Single(await ctx.BankaHareketleri.Where(w => w.BankaId == banka.Id).ToListAsync());
        Assert.Equal((KasaHareketTuru.Cikis, 250m), (cikis.Tur, cikis.Tutar));
        Assert.Equal((BankaHareketTuru.Giris, 250m), (giris.Tur, giris.Tutar));
    }
}
