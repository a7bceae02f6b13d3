/*
 * Maps PaylasimSablonu with length limits and a text column for TabloAyarlari. The KategoriIdleri
 * Guid list is stored as one comma-joined string and read back through KimlikleriCoz. Ad has a
 * unique index that covers only rows where RowIsDeleted is false, so a soft-deleted row frees its
 * name for reuse.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PaylasimSablonuConfiguration : MellanexEntityConfiguration<PaylasimSablonu>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PaylasimSablonu> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Aciklama).HasMaxLength(300);

        builder.Property(p => p.TabloAyarlari).HasColumnType("text");

        // The comparer checks elements in order and snapshots the list with ToList, so adding or
        // removing an ID in place is tracked as a change. Reordering the same IDs also counts as a
        // change.
        builder
            .Property(p => p.KategoriIdleri)
            .HasConversion(
                deger => string.Join(',', deger),
                metin => KimlikleriCoz(metin),
                new ValueComparer<List<Guid>>(
                    (sol, sag) => sol.SequenceEqual(sag),
                    deger => deger.Aggregate(0, (birikim, oge) => HashCode.Combine(birikim, oge.GetHashCode())),
                    deger => deger.ToList()))
            .HasDefaultValue(new List<Guid>());

        builder
            .HasIndex(i => i.Ad)
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }

    /// <summary>
    /// Blank entries are dropped, others are trimmed, and an entry that is not a valid Guid is
    /// skipped silently, so " g1 , x,,g2" gives two IDs. Null or whitespace input gives an empty
    /// list, which is also what Join produces for an empty list.
    /// </summary>
    private static List<Guid> KimlikleriCoz(string metin)
    {
        if (string.IsNullOrWhiteSpace(metin))
        {
            return [];
        }

        return metin
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(parca => Guid.TryParse(parca, out var deger) ? (Guid?)deger : null)
            .Where(deger => deger.HasValue)
            .Select(deger => deger.Value)
            .ToList();
    }
}
