/*
 * Configures DemirbasSayimi: a description limit, a link to the counted Demirbas and an index for
 * branch-and-date queries.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class DemirbasSayimiConfiguration : MellanexEntityConfiguration<DemirbasSayimi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<DemirbasSayimi> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // Restrict keeps a Demirbas from being deleted while any count still references it;
        // WithMany() adds no collection on Demirbas.
        builder.HasOne(p => p.Demirbas)
               .WithMany()
               .HasForeignKey(p => p.DemirbasId)
               .OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => new { i.SubeId, i.Tarih });
    }
}
