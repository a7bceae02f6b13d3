/*
 * Configures models, each belonging to a brand that cannot be deleted while any model references
 * it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class ModelConfiguration : MellanexEntityConfiguration<Model>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Model> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(30);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // Index on MarkaId then Ad suits listing or finding models within one brand; it is not
        // unique, so names may repeat within a brand.
        builder.HasIndex(i => new { i.MarkaId, i.Ad });

        builder.HasOne(h => h.Marka)
            .WithMany()
            .HasForeignKey(f => f.MarkaId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
