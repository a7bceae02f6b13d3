using Mellanex.Restoran.Persistence;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;
using Mellanex.Tests.Kalicilik;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Gocler;

public class GocZinciriTestleri
{
    // SemaKurulumServisi's path: create the database, then MigrateAsync on 009's registered context (Guvenli SQL generator).
    [Fact]
    public async Task BosVeritabaninaTumGoclerHatasizUygulanir()
    {
        // Runs before the database and the context are created.
        NpgsqlZamanDamgasiAyari.Uygula();
        // A fresh name on each run keeps runs apart. The "N" format has no hyphens, so the name
        // needs no escaping beyond the quotes used at drop time.
        var ad = $"mellanex_goc_test_{Guid.NewGuid():N}";
        try
        {
            await VeritabaniOlusturucu.OlusturAsync($"{KalicilikVeritabani.Sunucu};Database={ad}", default);
            await using var servisler = KalicilikVeritabani.Kur(ad);
            using var kapsam = servisler.CreateScope();
            var baglam = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
            await baglam.Database.MigrateAsync();
            // Assert.Equal compares sequences, so every migration must be applied, and in the same
            // order.
            Assert.Equal(baglam.Database.GetMigrations(), await baglam.Database.GetAppliedMigrationsAsync());
            // The model must match the last migration snapshot.
            Assert.False(baglam.Database.HasPendingModelChanges());
            // Every table of the model exists with every column the model maps.
            var sutunlar = baglam.Model.GetEntityTypes().Where(t => t.GetTableName() != null).SelectMany(t => t.GetProperties()
                .Select(p => $"{t.GetSchema()}.{t.GetTableName()}.{p.GetColumnName(StoreObjectIdentifier.Table(t.GetTableName()!, t.GetSchema()))}")).Distinct();
            // SqlQuery<string> reads a scalar from a column named "Value", so the alias is
            // required.
            var mevcut = await baglam.Database.SqlQuery<string>($"SELECT table_schema || '.' || table_name || '.' || column_name AS \"Value\" FROM information_schema.columns").ToListAsync();
            Assert.Empty(sutunlar.Except(mevcut));
        }
        finally
        {
            // This runs in finally, so a failed assertion still removes the database. FORCE drops
            // it even if pooled connections are still open.
            await KalicilikVeritabani.KomutAsync($"DROP DATABASE IF EXISTS \"{ad}\" WITH (FORCE)");
        }
    }
}
