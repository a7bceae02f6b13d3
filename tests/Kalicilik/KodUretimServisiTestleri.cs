/*
 * Checks the code generator against a category template: generated codes follow prefix, separator
 * and zero-padded width, a code the caller reports as taken is skipped, and the stored next-value
 * counter moves past what was handed out. A second test expects null when the target record has no
 * code template at all.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class KodUretimServisiTestleri(KalicilikVeritabani vt)
{
    [Fact]
    public async Task Kodlar_sablona_uyar_kullanimdakini_atlar_ve_sayaci_ilerletir()
    {
        using var kapsam = vt.Kapsam();
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // Template prefix "IC", separator "-", 4 digits, next value 7, so the first candidate is
        // "IC-0007".
        var kategori = new UrunKategori { Ad = "Icecek", KodOneki = "IC", KodAyraci = "-", KodBasamak = 4, SonrakiKodDegeri = 7 };
        ctx.UrunKategorileri.Add(kategori);
        await ctx.SaveChangesAsync();
        var servis = kapsam.ServiceProvider.GetRequiredService<IKodUretimServisi>();
        // "IC-0007" is pre-marked as taken, which forces the service to move past the first
        // candidate.
        var kullanilan = new HashSet<string> { "IC-0007" };

        // HashSet.Add returns false for a duplicate, so the callback reports "in use" for known
        // codes and records each new code, which the second call then also sees.
        var ilk = await servis.SonrakiKoduUretAsync(KodluVarlik.Urun, kategori.Id, k => Task.FromResult(!kullanilan.Add(k)));
        var ikinci = await servis.SonrakiKoduUretAsync(KodluVarlik.Urun, kategori.Id, k => Task.FromResult(!kullanilan.Add(k)));

        // Trace: 7 is taken, so the first call gets 8; the second call starts at 9 and it is free.
        Assert.Equal(("IC-0008", "IC-0009"), (ilk, ikinci));
        // The counter read back with no tracking shows 10, one past the last issued value.
        Assert.Equal(10, await ctx.UrunKategorileri.AsNoTracking().Where(w => w.Id == kategori.Id).Select(s => s.SonrakiKodDegeri).SingleAsync());
    }

    [Fact]
    public async Task Sablonu_olmayan_kapsamda_kod_uretilmez()
    {
        using var kapsam = vt.Kapsam();
        var ctx = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        // A role definition with no prefix or digit settings; generating a staff code for it is
        // expected to return null.
        var rol = new RolTanimi { Ad = "Sablonsuz", TabanRol = PersonelRol.Garson };
        ctx.RolTanimlari.Add(rol);
        await ctx.SaveChangesAsync();

        Assert.Null(await kapsam.ServiceProvider.GetRequiredService<IKodUretimServisi>()
            .SonrakiKoduUretAsync(KodluVarlik.Personel, rol.Id, _ => Task.FromResult(false)));
    }
}
