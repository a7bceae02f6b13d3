/*
 * Maps stock lots of an item, with entry and remaining quantities, unit cost and shelf code. An
 * item that still has lots cannot be deleted. A lot number is unique per item and location among
 * rows that are not soft-deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokPartiConfiguration : MellanexEntityConfiguration<StokParti>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokParti> builder)
    {
        builder.Property(p => p.PartiNo).IsRequired().HasMaxLength(64);
        builder.Property(p => p.GirisMiktari).HasPrecision(12, 3);
        // KalanMiktar shares the 12,3 precision of GirisMiktari; for example, a lot could record
        // 50.000 received and 12.250 remaining.
        builder.Property(p => p.KalanMiktar).HasPrecision(12, 3);
        builder.Property(p => p.RafKodu).HasMaxLength(32);

        // Restrict: partisi olan kalem silinmesin
        builder.HasOne(p => p.StokKalem).WithMany().HasForeignKey(p => p.StokKalemId).OnDelete(DeleteBehavior.Restrict);

        // Maliyet alanı
        builder.Property(p => p.BirimMaliyet).HasPrecision(14, 2);

        // Kalem + kalan miktar sorguları için
        builder.HasIndex(i => new { i.StokKalemId, i.KalanMiktar });

        // Aynı kalem için PartiNo + Konum tekil
        builder.HasIndex(i => new { i.StokKalemId, i.PartiNo, i.Konum })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
