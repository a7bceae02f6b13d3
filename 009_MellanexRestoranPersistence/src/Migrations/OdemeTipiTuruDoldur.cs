/*
 * Fills the Tur column of restoran.OdemeTipleri with two SQL updates that Up runs in order: first
 * from a fixed list keyed by Id, then from boolean flags for any rows still blank. Both updates
 * write only rows whose Tur is null or an empty string, so values that are already set are kept.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Migrations;

/// <summary>
/// Odeme tiplerinin bos Tur kolonunu doldurur. 14 standart kayit
/// (id a1000000-0000-4000-8000-000000000001..014) sabit turlerini alir.
/// Kalan tum bos Tur kayitlari mevcut bool bayraklarindan turetilir:
/// CariMi -> Cari, NakitMi -> Nakit, KasayaGirer degilse -> OnlinePlatform,
/// gerisi -> KrediKarti.
/// </summary>
[DbContext(typeof(RestoranDbContext))]
[Migration("20260909212310_OdemeTipiTuruDoldur")]
public partial class OdemeTipiTuruDoldur : Migration
{
    /// <summary>
    /// Joins the table to an inline VALUES list on Id, so ids with no matching row are skipped. A
    /// row whose Tur is already non-empty keeps its value.
    /// </summary>
    private const string TurleriDoldurSql = @"UPDATE restoran.""OdemeTipleri"" SET ""Tur"" = kaynak.""Tur""
FROM (VALUES
    ('a1000000-0000-4000-8000-000000000001'::uuid,'Nakit'),
    ('a1000000-0000-4000-8000-000000000002'::uuid,'KrediKarti'),
    ('a1000000-0000-4000-8000-000000000003'::uuid,'BankaKarti'),
    ('a1000000-0000-4000-8000-000000000004'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000005'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000006'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000007'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000008'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000009'::uuid,'YemekKarti'),
    ('a1000000-0000-4000-8000-000000000010'::uuid,'HavaleEft'),
    ('a1000000-0000-4000-8000-000000000011'::uuid,'QrMobil'),
    ('a1000000-0000-4000-8000-000000000012'::uuid,'HediyeCeki'),
    ('a1000000-0000-4000-8000-000000000013'::uuid,'Cari'),
    ('a1000000-0000-4000-8000-000000000014'::uuid,'OnlinePlatform')
) AS kaynak(""Id"",""Tur"")
WHERE restoran.""OdemeTipleri"".""Id"" = kaynak.""Id""
  AND coalesce(restoran.""OdemeTipleri"".""Tur"", '') = '';";

    /// <summary>
    /// CASE branches are checked from the top, so a row with NakitMi true and KasayaGirer false
    /// becomes Nakit, and CariMi takes precedence over both.
    /// </summary>
    private const string KalanlariDoldurSql = @"UPDATE restoran.""OdemeTipleri""
SET ""Tur"" = CASE
    WHEN ""CariMi"" THEN 'Cari'
    WHEN ""NakitMi"" THEN 'Nakit'
    WHEN NOT ""KasayaGirer"" THEN 'OnlinePlatform'
    ELSE 'KrediKarti'
END
WHERE coalesce(""Tur"", '') = '';";

    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.Sql(TurleriDoldurSql);
        // This must run after the Id list, otherwise standard rows would get flag-derived types
        // before their fixed types could be applied.
        migrationBuilder.Sql(KalanlariDoldurSql);
    }

    /// <summary>
    /// Tur geri alinmaz; sema degismedigi icin yapilacak bir sey yok.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
    }
}
