/*
 * Sets required and length-limited columns for PazarYeriAyar; ApiAnahtari and ApiSifresi are
 * required with no length limit. The Platform unique index covers only rows where RowIsDeleted is
 * false, so there is at most one live row per Platform while soft-deleted rows stay.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PazarYeriAyarConfiguration : MellanexEntityConfiguration<PazarYeriAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PazarYeriAyar> builder)
    {
        builder.Property(p => p.SaticiId).IsRequired().HasMaxLength(100);
        builder.Property(p => p.ApiAnahtari).IsRequired();
        builder.Property(p => p.ApiSifresi).IsRequired();
        builder.Property(p => p.ApiAnahtariMaskeli).HasMaxLength(40);
        builder.Property(p => p.MagazaId).HasMaxLength(100);
        builder.Property(p => p.YetkiliEposta).HasMaxLength(150);
        builder.HasIndex(i => i.Platform).IsUnique().HasFilter("\"RowIsDeleted\" = false");
    }
}
