/*
 * Configures CekSenet storage: text lengths, a fixed-point Tutar, indexes for branch-and-status
 * and per-Cari lookups, and a restricted link to Cari.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class CekSenetConfiguration : MellanexEntityConfiguration<CekSenet>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<CekSenet> builder)
    {
        builder.Property(p => p.BankaAdi).HasMaxLength(100);
        builder.Property(p => p.SeriNo).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.Tutar).HasPrecision(14, 2);

        // SubeId comes first, so filtering by branch alone or by branch and Durum can both use
        // this index.
        builder.HasIndex(i => new { i.SubeId, i.Durum });
        builder.HasIndex(i => i.CariId);

        builder.HasOne<Cari>(h => h.Cari).WithMany().HasForeignKey(f => f.CariId).OnDelete(DeleteBehavior.Restrict);
    }
}
