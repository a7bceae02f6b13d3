/*
 * Maps stock movement rows: text length and decimal precision, indexes for finding movements by
 * branch and product or by document, and restrict links so a product or warehouse that still has
 * movements cannot be deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TicariStokHareketConfiguration : MellanexEntityConfiguration<TicariStokHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TicariStokHareket> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(255);
        // Quantity keeps 3 decimals like invoice lines, and unit price keeps 2, so both can be
        // copied across without rounding.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.BirimFiyat).HasPrecision(14, 2);

        // (sube + urun) indeksi.
        builder.HasIndex(i => new { i.SubeId, i.UrunId });
        builder.HasIndex(i => i.BelgeId);

        // Deleting a product that still has movements fails instead of removing its stock history.
        builder.HasOne(h => h.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.Depo)
            .WithMany()
            .HasForeignKey(f => f.DepoId)
            .OnDelete(DeleteBehavior.Restrict);   // hareketi olan depo silinmez — stok izi kaybolmaz
    }
}
