/*
 * Maps combo components: each row ties a combo product to a component product, cascading from the
 * combo and blocking deletion of any product still used as a component.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KomboBilesenConfiguration : MellanexEntityConfiguration<KomboBilesen>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KomboBilesen> builder)
    {
        // Adet holds 12 digits with 3 after the point, so fractional quantities such as 0.250 fit,
        // up to 999999999.999.
        builder.Property(p => p.Adet).HasPrecision(12, 3);

        // A component may appear once per combo among rows whose RowIsDeleted is false, so a
        // soft-deleted duplicate does not block re-adding it.
        builder.HasIndex(i => new { i.KomboUrunId, i.BilesenUrunId })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // The composite index leads with KomboUrunId, so this one serves lookups by component
        // alone.
        builder.HasIndex(i => i.BilesenUrunId);

        builder.HasOne(h => h.KomboUrun)
            .WithMany(w => w.KomboBilesenleri)
            .HasForeignKey(f => f.KomboUrunId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne(h => h.BilesenUrun)
            .WithMany()
            .HasForeignKey(f => f.BilesenUrunId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
