/*
 * Maps cash movements, the precision of their amounts, and links to Kasa and Cari. These links
 * block deleting either record while movements still point at it.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KasaHareketConfiguration : MellanexEntityConfiguration<KasaHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KasaHareket> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.BelgeNo).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // With Restrict, deleting a Kasa or Cari that still has movements fails instead of
        // removing the movement history.
        builder.HasOne(p => p.Kasa).WithMany().HasForeignKey(p => p.KasaId)
            .OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(p => p.Cari).WithMany().HasForeignKey(p => p.CariId)
            .OnDelete(DeleteBehavior.Restrict);

        // The column order fits queries that filter by branch and box, then by a Tarih range.
        builder.HasIndex(i => new { i.SubeId, i.KasaId, i.Tarih });
    }
}
