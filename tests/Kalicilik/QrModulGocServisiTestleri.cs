using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class QrModulGocServisiTestleri(KalicilikVeritabani vt)
{
    // No licence key exists here, so Hızlı Satış is not open and the start-up move must leave the row in Restoran.
    [Fact]
    public async Task Lisanssiz_kurulumda_qr_ayari_restoranda_kalir()
    {
        using var kapsam = vt.Kapsam();
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        var ayar = new QrMenuAyar { SubeId = vt.SubeId, Modul = UrunModulu.Restoran };
        ctx.QrMenuAyarlari.Add(ayar);
        await ctx.SaveChangesAsync();

        await kapsam.ServiceProvider.GetRequiredService<QrModulGocServisi>().HizliSatisLisansinaTasiAsync();

        Assert.Equal(UrunModulu.Restoran, await ctx.QrMenuAyarlari.AsNoTracking().Where(w => w.Id == ayar.Id).Select(s => s.Modul).SingleAsync());
    }
}
