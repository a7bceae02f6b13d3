/*
 * Maps product categories: required name and color code, a per-branch unique name among rows whose
 * RowIsDeleted is false, and a restrict link that blocks deleting a category still holding
 * products.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class UrunKategoriConfiguration : MellanexEntityConfiguration<UrunKategori>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<UrunKategori> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);
        // Seven characters fit a # followed by six hex digits, like the default.
        builder.Property(p => p.RenkKodu).IsRequired().HasMaxLength(7).HasDefaultValue("#607D8B");

        builder.HasIndex(i => new { i.SubeId, i.Ad })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter("\"RowIsDeleted\" = false");

        // A category with products cannot be deleted; its products must be moved or removed first.
        builder.HasMany(h => h.Urunler)
            .WithOne(w => w.Kategori)
            .HasForeignKey(f => f.KategoriId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
