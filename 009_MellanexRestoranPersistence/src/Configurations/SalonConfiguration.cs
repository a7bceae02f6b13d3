/*
 * Maps salons with a required name and short code, each unique per branch among active rows, and
 * links each salon to its tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SalonConfiguration : MellanexEntityConfiguration<Salon>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Salon> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);
        builder.Property(p => p.Kod).IsRequired().HasMaxLength(6);

        // Ad and Kod are indexed separately, so two active salons in one branch can share neither
        // the name nor the code.
        builder.HasIndex(i => new { i.SubeId, i.Ad })
            .HasFilter("\"RowIsDeleted\" = false").IsUnique();
        builder.HasIndex(i => new { i.SubeId, i.Kod })
            .HasFilter("\"RowIsDeleted\" = false").IsUnique();

        // Restrict refuses to delete a salon while tables still belong to it.
        builder.HasMany(h => h.Masalar).WithOne(w => w.Salon)
            .HasForeignKey(f => f.SalonId).OnDelete(DeleteBehavior.Restrict);
    }
}
