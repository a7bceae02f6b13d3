/*
 * Configures stays: money columns hold two decimals, the stay owns its movements, and the
 * reservation, room and guest it points to cannot be deleted while a stay refers to them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KonaklamaConfiguration : MellanexEntityConfiguration<Konaklama>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Konaklama> builder)
    {
        builder.Property(p => p.Notlar).HasMaxLength(1000);
        // Precision 14,2 allows values up to 999999999999.99; the same holds for OdenenTutar.
        builder.Property(p => p.ToplamTutar).HasPrecision(14, 2);
        builder.Property(p => p.OdenenTutar).HasPrecision(14, 2);

        builder.HasIndex(i => new { i.SubeId, i.Durum });
        builder.HasIndex(i => i.OdaId);

        builder.HasOne(o => o.Rezervasyon).WithMany().HasForeignKey(f => f.RezervasyonId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(o => o.Oda).WithMany().HasForeignKey(f => f.OdaId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(o => o.Misafir).WithMany().HasForeignKey(f => f.MisafirId).OnDelete(DeleteBehavior.Restrict);
        // Deleting a stay also deletes its KonaklamaHareket rows, the only cascade here; the other
        // three links use Restrict.
        builder.HasMany(o => o.Hareketler).WithOne(h => h.Konaklama).HasForeignKey(h => h.KonaklamaId).OnDelete(DeleteBehavior.Cascade);
    }
}
