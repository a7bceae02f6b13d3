/*
 * Takes a database backup through the backup service, checks it is a zip holding a
 * "veritabani.backup" entry, and restores it into a newly created empty database. The restore runs
 * through a second provider built for the empty database, and the restored data is confirmed by
 * finding the fixture's branch row. The empty database is dropped in a finally block whether or
 * not the assertions pass.
 */
using System.IO.Compression;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Kalicilik;

[Collection("Kalicilik")]
public class VeritabaniYedekServisiTestleri(KalicilikVeritabani vt)
{
    [Fact]
    public async Task Yedek_zip_olarak_alinir_ve_bos_veritabanina_geri_yuklenir()
    {
        VeritabaniYedegi yedek;
        using (var kapsam = vt.Kapsam())
            yedek = await kapsam.ServiceProvider.GetRequiredService<IVeritabaniYedekServisi>().OlusturAsync(default);
        // The second argument shows the service's error text when the backup fails.
        Assert.True(yedek.Basarili, yedek.Hata);
        using (var zip = new ZipArchive(new MemoryStream(yedek.Icerik)))
            Assert.NotNull(zip.GetEntry("veritabani.backup"));

        var bos = $"mellanex_kalicilik_bos_{Guid.NewGuid():N}";
        // CREATE DATABASE creates no tables, so the restore itself must bring in the schema.
        await KalicilikVeritabani.KomutAsync($"CREATE DATABASE \"{bos}\"");
        try
        {
            // A separate provider, disposed at the end of the try block, with the same settings as
            // the fixture but pointed at the empty database.
            await using var servisler = KalicilikVeritabani.Kur(bos);
            using var kapsam = KalicilikVeritabani.Kapsam(servisler);
            var sonuc = await kapsam.ServiceProvider.GetRequiredService<IVeritabaniYedekServisi>().GeriYukleAsync(new MemoryStream(yedek.Icerik), default);

            Assert.True(sonuc.Basarili, sonuc.Hata);
            // The fixture's branch id turning up in the new database shows that rows, not just the
            // schema, were restored.
            Assert.True(await kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>().Subeler.AnyAsync(w => w.Id == vt.SubeId));
        }
        finally
        {
            await KalicilikVeritabani.KomutAsync($"DROP DATABASE IF EXISTS \"{bos}\" WITH (FORCE)");
        }
    }
}
