/*
 * Configures courier settings with an optional route server address of up to 200 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KuryeAyarConfiguration : MellanexEntityConfiguration<KuryeAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KuryeAyar> builder)
    {
        builder.Property(p => p.RotaSunucusuAdresi).HasMaxLength(200);

        // Keeps at most one non-deleted settings row per branch; soft-deleted rows are left out of
        // the unique index, so a branch can get a new row after the old one is soft-deleted.
        builder.HasIndex(i => i.SubeId)
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
