/*
 * Maps the product entity: length and precision limits, an allergen list stored in one text
 * column, column defaults, per-branch unique indexes for code, barcode and scale PLU that skip
 * empty values, and cascade links to option groups and recipe lines. The allergen converter writes
 * names with string.Join and reads them back through AlerjenleriCoz, and its value comparer copies
 * the list so change tracking notices edits made inside the same list instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class UrunConfiguration : MellanexEntityConfiguration<Urun>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Urun> builder)
    {
        // Product code is required, so it is never null; the unique index below leaves out empty
        // codes rather than nulls.
        builder.Property(p => p.UrunKodu).IsRequired().HasMaxLength(30);
        builder.Property(p => p.Barkod).HasMaxLength(32);
        builder.Property(p => p.TartiPlu).HasMaxLength(10);
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(150);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.RenkKodu).HasMaxLength(9);
        // Price keeps 2 decimals and up to 12 integer digits; VAT rate (5,2) holds up to 999.99,
        // e.g. 20.00.
        builder.Property(p => p.Fiyat).HasPrecision(14, 2);
        builder.Property(p => p.KdvOrani).HasPrecision(5, 2);

        // Alerjen listesi tek kolonda virgülle ayrılmış enum adları olarak tutulur.
        builder.Property(p => p.Alerjenler)
            .HasConversion(
                degerler => string.Join(',', degerler),
                metin => AlerjenleriCoz(metin),
                // Listeler içerik ve sıraya göre karşılaştırılır.
                new Microsoft.EntityFrameworkCore.ChangeTracking.ValueComparer<List<Alerjen>>(
                    (sol, sag) => sol.SequenceEqual(sag),
                    deger => deger.Aggregate(0, (birikim, oge) => HashCode.Combine(birikim, oge.GetHashCode())),
                    deger => deger.ToList()))
            .HasMaxLength(200)
            .HasDefaultValue(new List<Alerjen>());

        // The database defaults these columns to true and SatisBirimi.Adet.
        builder.Property(p => p.MutfaktaGosterilsin).HasDefaultValue(true);
        builder.Property(p => p.SatisBirimi).HasDefaultValue(SatisBirimi.Adet);

        // Kodsuz ürün ("+" ile anlık satırlar) birden çok olabilir → kod dolu iken şube başına tekil.
        // Boş kodlu satırlar filtreyle tekillik kuralından hariç tutulur.
        builder.HasIndex(i => new { i.SubeId, i.UrunKodu })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"UrunKodu\" <> ''"));

        // Barkod varsa şube başına tekil — aynı barkod iki kez girilemez. Null'lar filtreyle hariç tutulur.
        builder.HasIndex(i => new { i.SubeId, i.Barkod })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"Barkod\" IS NOT NULL"));

        // Aynı tartı PLU iki kez girilemez; null'lar filtreyle hariç tutulur.
        builder.HasIndex(i => new { i.SubeId, i.TartiPlu })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"TartiPlu\" IS NOT NULL"));

        // Non-unique indexes for filtering by category and for ordering within a module by Sira.
        builder.HasIndex(i => i.KategoriId);
        builder.HasIndex(i => new { i.Modul, i.Sira });

        // Option groups and recipe lines belong to the product and are deleted with it.
        builder.HasMany(h => h.SecenekGruplari)
            .WithOne(w => w.Urun)
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(h => h.ReceteKalemleri)
            .WithOne(w => w.Urun)
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Cascade);
    }

    /// <summary>
    /// Reads stored allergen text back: null, empty or whitespace gives an empty list; otherwise
    /// entries are split on commas, trimmed, blanks dropped, and each is parsed with Enum.TryParse,
    /// silently skipping text that is not a valid name. Order is kept, so a value written by
    /// string.Join round-trips unchanged.
    /// </summary>
    private static List<Alerjen> AlerjenleriCoz(string metin) =>
        string.IsNullOrWhiteSpace(metin)
            ? new List<Alerjen>()
            : metin.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                   .Select(parca => Enum.TryParse<Alerjen>(parca, out var alerjen) ? alerjen : (Alerjen?)null)
                   .Where(deger => deger.HasValue)
                   .Select(deger => deger.Value)
                   .ToList();
}
