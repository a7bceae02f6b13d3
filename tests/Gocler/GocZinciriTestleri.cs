using Mellanex.Restoran.Persistence;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;
using Mellanex.Tests.Kalicilik;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Gocler;

public class GocZinciriTestleri
{
    // SemaKurulumServisi's path: create the database, then MigrateAsync on 009's registered context (Guvenli SQL generator).
    [Fact]
    public Task BosVeritabaninaTumGoclerHatasizUygulanir() => BosVeritabanindaAsync(async baglam =>
    {
        await baglam.Database.MigrateAsync();
        Assert.Equal(baglam.Database.GetMigrations(), await baglam.Database.GetAppliedMigrationsAsync());
        Assert.False(baglam.Database.HasPendingModelChanges());
        // Every table of the model exists with every column the model maps.
        var sutunlar = baglam.Model.GetEntityTypes().Where(t => t.GetTableName() != null).SelectMany(t => t.GetProperties()
            .Select(p => $"{t.GetSchema()}.{t.GetTableName()}.{p.GetColumnName(StoreObjectIdentifier.Table(t.GetTableName()!, t.GetSchema()))}")).Distinct();
        var mevcut = await baglam.Database.SqlQuery<string>($"SELECT table_schema || '.' || table_name || '.' || column_name AS \"Value\" FROM information_schema.columns").ToListAsync();
        Assert.Empty(sutunlar.Except(mevcut));
    });

    // SalonKoduVeMasaNumarasi on a hall whose old labels repeat a number ('1A', 'Masa 1') or carry none ('Bar'): the first
    // table (by MasaNo) with a number keeps it, the rest get numbers after the hall's highest one, and the migration completes.
    [Fact]
    public Task SalonKoduVeMasaNumarasiTekrarlananVeRakamsizMasaNolarinaAyriNumaraVerir() => BosVeritabanindaAsync(async baglam =>
    {
        var gocler = baglam.Database.GetMigrations().ToList();
        int sira = gocler.IndexOf("20260820175830_SalonKoduVeMasaNumarasi");
        Assert.True(sira > 0);
        var gocucu = baglam.GetService<IMigrator>();
        await gocucu.MigrateAsync(gocler[sira - 1]);

        var salonId = Guid.NewGuid();
        await baglam.Database.ExecuteSqlAsync($"""
            INSERT INTO restoran."Salonlar" ("Id", "Ad", "Sira", "RowCreatedDate", "RowIsActive", "RowIsDeleted")
            VALUES ({salonId}, 'Salon', 1, LOCALTIMESTAMP, true, false)
            """);
        // Expected: 'Masa 2' keeps 2 and '1A' keeps 1 (first by MasaNo with 1); 'Bar' and the repeated 'Masa 1' follow the
        // highest number 2 in MasaNo order.
        var masalar = new (string MasaNo, Guid Id, short Numara)[]
        {
            ("Masa 2", Guid.NewGuid(), 2), ("Bar", Guid.NewGuid(), 3), ("1A", Guid.NewGuid(), 1), ("Masa 1", Guid.NewGuid(), 4)
        };
        foreach (var (masaNo, id, _) in masalar)
            await baglam.Database.ExecuteSqlAsync($"""
                INSERT INTO restoran."Masalar" ("Id", "SalonId", "Kapasite", "MasaNo", "RowCreatedDate", "RowIsActive", "RowIsDeleted")
                VALUES ({id}, {salonId}, 4, {masaNo}, LOCALTIMESTAMP, true, false)
                """);

        await gocucu.MigrateAsync();

        foreach (var (masaNo, id, numara) in masalar)
            Assert.Equal(numara, await baglam.Database
                .SqlQuery<short>($"""SELECT "Numara" AS "Value" FROM restoran."Masalar" WHERE "Id" = {id}""").SingleAsync());
        var etiketler = await baglam.Database
            .SqlQuery<string>($"""SELECT "MasaNo" AS "Value" FROM restoran."Masalar" WHERE "SalonId" = {salonId}""").ToListAsync();
        Assert.Equal(masalar.Length, etiketler.Distinct().Count());
    });

    // An empty database of its own, with 009's registered context, dropped afterwards.
    private static async Task BosVeritabanindaAsync(Func<RestoranDbContext, Task> sinama)
    {
        NpgsqlZamanDamgasiAyari.Uygula();
        var ad = $"mellanex_goc_test_{Guid.NewGuid():N}";
        try
        {
            await VeritabaniOlusturucu.OlusturAsync($"{KalicilikVeritabani.Sunucu};Database={ad}", default);
            await using var servisler = KalicilikVeritabani.Kur(ad);
            using var kapsam = servisler.CreateScope();
            await sinama(kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>());
        }
        finally
        {
            await KalicilikVeritabani.KomutAsync($"DROP DATABASE IF EXISTS \"{ad}\" WITH (FORCE)");
        }
    }
}
