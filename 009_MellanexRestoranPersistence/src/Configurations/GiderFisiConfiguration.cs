/*
 * Configures GiderFisi: fixed-point Tutar and KdvOrani, restricted references to GiderTuru,
 * MasrafMerkezi and Cari, and a branch-and-date index for listing entries.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class GiderFisiConfiguration : MellanexEntityConfiguration<GiderFisi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<GiderFisi> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.KdvOrani).HasPrecision(14, 2);
        builder.Property(p => p.BelgeNo).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // All three links use Restrict, so deleting a GiderTuru, MasrafMerkezi or Cari fails while
        // any GiderFisi still points at it.
        builder.HasOne(p => p.GiderTuru)
               .WithMany()
               .HasForeignKey(p => p.GiderTuruId)
               .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(p => p.MasrafMerkezi)
               .WithMany()
               .HasForeignKey(p => p.MasrafMerkeziId)
               .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(p => p.Cari)
               .WithMany()
               .HasForeignKey(p => p.CariId)
               .OnDelete(DeleteBehavior.Restrict);

        // SubeId comes first, so a branch's entries over a Tarih range can be read from this
        // index.
        builder.HasIndex(i => new { i.SubeId, i.Tarih });
    }
}
