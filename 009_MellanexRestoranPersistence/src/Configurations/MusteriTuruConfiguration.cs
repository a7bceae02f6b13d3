/*
 * Maps MusteriTuru with a required Ad that is unique only among rows whose RowIsDeleted is false,
 * plus a one-to-many link to Cari rows.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MusteriTuruConfiguration : MellanexEntityConfiguration<MusteriTuru>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<MusteriTuru> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(60);
        builder.Property(p => p.Aciklama).HasMaxLength(200);
        builder.HasIndex(i => i.Ad).IsUnique().HasFilter("\"RowIsDeleted\" = false");

        // With Restrict, deleting a MusteriTuru that any Cari still references through
        // MusteriTuruId fails in the database; the Cari rows are neither removed nor left pointing
        // at nothing.
        builder.HasMany(h => h.Cariler).WithOne(w => w.MusteriTuru)
            .HasForeignKey(f => f.MusteriTuruId).OnDelete(DeleteBehavior.Restrict);
    }
}
