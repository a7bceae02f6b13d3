/*
 * Maps contracts with a required title, an amount with two decimals and a note. Each contract
 * links to a Cari that cannot be deleted while contracts point at it. An index on branch plus
 * start date supports per-branch listings.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SozlesmeConfiguration : MellanexEntityConfiguration<Sozlesme>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Sozlesme> builder)
    {
        builder.Property(p => p.Baslik).IsRequired().HasMaxLength(200);
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        builder.HasOne(p => p.Cari).WithMany().HasForeignKey(p => p.CariId).OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => new { i.SubeId, i.BaslangicTarihi });
    }
}
