/*
 * Configures GelirFisi: a required Baslik, fixed-point Tutar and KdvOrani, restricted links to
 * Cari and Kasa, and a branch-and-date index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class GelirFisiConfiguration : MellanexEntityConfiguration<GelirFisi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<GelirFisi> builder)
    {
        builder.Property(p => p.Baslik).HasMaxLength(200).IsRequired();
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        // Same 14,2 precision as Tutar, so a rate is stored with two decimals, for example 20.00.
        builder.Property(p => p.KdvOrani).HasPrecision(14, 2);
        builder.Property(p => p.BelgeNo).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // With Restrict, a Cari or Kasa that any GelirFisi references cannot be deleted until
        // those rows are removed or pointed elsewhere.
        builder.HasOne(p => p.Cari)
               .WithMany()
               .HasForeignKey(p => p.CariId)
               .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(p => p.Kasa)
               .WithMany()
               .HasForeignKey(p => p.KasaId)
               .OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => new { i.SubeId, i.Tarih });
    }
}
