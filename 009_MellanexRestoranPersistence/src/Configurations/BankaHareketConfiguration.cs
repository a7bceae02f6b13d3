/*
 * Maps BankaHareket: amount precision, text limits, and links to Banka and Cari that keep either
 * from being deleted while movements reference it. One composite index serves lookups by branch,
 * account and date.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class BankaHareketConfiguration : MellanexEntityConfiguration<BankaHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<BankaHareket> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.DekontNo).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // A Banka with movements cannot be deleted.
        builder.HasOne(p => p.Banka)
            .WithMany()
            .HasForeignKey(p => p.BankaId)
            .OnDelete(DeleteBehavior.Restrict);

        // The same rule applies to a referenced Cari.
        builder.HasOne(p => p.Cari)
            .WithMany()
            .HasForeignKey(p => p.CariId)
            .OnDelete(DeleteBehavior.Restrict);

        // Column order matters: queries that filter by SubeId and BankaId and then range over
        // Tarih can use this index.
        builder.HasIndex(i => new { i.SubeId, i.BankaId, i.Tarih });
    }
}
