/*
 * Maps TartiAyari: a required name unique among non-deleted rows, two required prefix fields of at
 * most 3 characters, and an optional Adres.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TartiAyariConfiguration : MellanexEntityConfiguration<TartiAyari>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TartiAyari> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);
        builder.Property(p => p.AgirlikOneki).IsRequired().HasMaxLength(3);
        builder.Property(p => p.FiyatOneki).IsRequired().HasMaxLength(3);
        builder.Property(p => p.Adres).HasMaxLength(120);

        // A soft-deleted TartiAyari does not block a new one with the same Ad.
        builder.HasIndex(i => i.Ad).IsUnique().HasFilter("\"RowIsDeleted\" = false");
    }
}
