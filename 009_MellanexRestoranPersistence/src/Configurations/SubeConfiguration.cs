/*
 * Maps Sube with a required name and code, bounded contact fields, and a unique name and a unique
 * code among rows whose RowIsDeleted is false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SubeConfiguration : MellanexEntityConfiguration<Sube>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Sube> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(100);
        builder.Property(p => p.Kod).IsRequired().HasMaxLength(10);
        builder.Property(p => p.Adres).HasMaxLength(250);
        builder.Property(p => p.Telefon).HasMaxLength(30);
        builder.Property(p => p.SubeIsletmeNo).HasMaxLength(16);

        // The filter makes uniqueness partial. A soft-deleted branch keeps its Kod, yet a new
        // branch may reuse it. Two live branches may not share one.
        builder.HasIndex(i => i.Kod).IsUnique().HasFilter("\"RowIsDeleted\" = false");
        builder.HasIndex(i => i.Ad).IsUnique().HasFilter("\"RowIsDeleted\" = false");
    }
}
