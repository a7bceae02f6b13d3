/*
 * Configures credit movements, each tied to a wallet that cannot be deleted while movements
 * reference it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KontorHareketConfiguration : MellanexEntityConfiguration<KontorHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KontorHareket> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(250);
        builder.HasIndex(i => i.CuzdaniId);
        // BelgeId is only indexed here; no relationship is mapped for it in this class.
        builder.HasIndex(i => i.BelgeId);
        // Restrict makes deleting a wallet fail while any movement still points to it.
        builder.HasOne(o => o.Cuzdani).WithMany().HasForeignKey(f => f.CuzdaniId).OnDelete(DeleteBehavior.Restrict);
    }
}
