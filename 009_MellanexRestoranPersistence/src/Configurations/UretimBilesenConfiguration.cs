/*
 * Maps production order components: each row belongs to one production order and points to one
 * stock item, and a composite index serves listing components by branch and order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class UretimBilesenConfiguration : MellanexEntityConfiguration<UretimBilesen>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<UretimBilesen> builder)
    {
        // Component quantity keeps 3 decimals, e.g. 0.125 of a unit.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);

        // Cascade: deleting a production order also deletes its component rows, while the stock
        // item link below is restrict.
        builder.HasOne(p => p.UretimEmri)
            .WithMany()
            .HasForeignKey(p => p.UretimEmriId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne(p => p.StokKalem)
            .WithMany()
            .HasForeignKey(p => p.StokKalemId)
            .OnDelete(DeleteBehavior.Restrict);   // bileşeni olan stok kalemi silinemez

        // Bileşen listelemesi (emir + sube üzerinden) sonradan aranır.
        builder.HasIndex(i => new { i.SubeId, i.UretimEmriId });
    }
}
