/*
 * Configures Demirbas column sizes, money and rate precision, and a per-branch name index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class DemirbasConfiguration : MellanexEntityConfiguration<Demirbas>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Demirbas> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(150).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(40);
        builder.Property(p => p.Kategori).HasMaxLength(100);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Precision 14,2 caps AlisBedeli at 999,999,999,999.99.
        builder.Property(p => p.AlisBedeli).HasPrecision(14, 2);
        // Precision 5,2 allows at most 999.99 with two decimals, for example 12.50.
        builder.Property(p => p.AmortismanOrani).HasPrecision(5, 2);

        // Not unique: one branch may hold two items with the same Ad.
        builder.HasIndex(i => new { i.SubeId, i.Ad });
    }
}
