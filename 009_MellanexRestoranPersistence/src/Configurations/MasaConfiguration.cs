/*
 * Configures tables so that within one salon both the text MasaNo and the Numara value are unique
 * among rows not soft-deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MasaConfiguration : MellanexEntityConfiguration<Masa>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Masa> builder)
    {
        builder.Property(p => p.MasaNo).IsRequired().HasMaxLength(20);
        builder.Property(p => p.RezerveNotu).HasMaxLength(120);

        // For example, two live tables in the same salon cannot both use MasaNo "A1", but a new
        // one can reuse it once the old row's RowIsDeleted is true.
        builder.HasIndex(i => new { i.SalonId, i.MasaNo })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        builder.HasIndex(i => new { i.SalonId, i.Numara })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
