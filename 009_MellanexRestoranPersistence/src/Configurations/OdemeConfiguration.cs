/*
 * Maps payments: money columns at scale 2, length limits on the free-text fields, single-column
 * indexes for lookups by AdisyonId, OdemeTipiId and CariId, and three many-to-one links. Each link
 * uses WithMany() with no inverse collection and Restrict on delete. An OdemeTipi, Personel or
 * Cari that any payment references therefore cannot be deleted while that payment row exists.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="Odeme"/> ödeme yapılandırması.
/// </summary>
public class OdemeConfiguration : MellanexEntityConfiguration<Odeme>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Odeme> builder)
    {
        // Tutar, OdenenTutar and ParaUstu share precision 14 and scale 2, so an amount such as
        // 125.50 is stored exactly.
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.OdenenTutar).HasPrecision(14, 2);
        builder.Property(p => p.ParaUstu).HasPrecision(14, 2);
        builder.Property(p => p.Aciklama).HasMaxLength(255);
        builder.Property(p => p.IptalNedeni).HasMaxLength(255);

        builder.HasIndex(i => i.AdisyonId);
        builder.HasIndex(i => i.OdemeTipiId);
        builder.HasIndex(i => i.CariId);

        builder.HasOne<OdemeTipi>(h => h.OdemeTipi)
            .WithMany().HasForeignKey(f => f.OdemeTipiId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Personel>(h => h.AlanPersonel)
            .WithMany().HasForeignKey(f => f.AlanPersonelId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Cari>(h => h.Cari)
            .WithMany().HasForeignKey(f => f.CariId).OnDelete(DeleteBehavior.Restrict);
    }
}
