/*
 * Configures kitchen queue entries with optimistic concurrency on Versiyon, one live entry per
 * order line, and indexes for reading a station's queue in order.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KdsKuyrukConfiguration : MellanexEntityConfiguration<KdsKuyruk>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KdsKuyruk> builder)
    {
        // EF adds the original Versiyon value to the WHERE clause of each UPDATE or DELETE. If
        // another writer changed the row first, SaveChanges throws DbUpdateConcurrencyException.
        builder.Property(p => p.Versiyon).IsConcurrencyToken();

        // Allows one non-deleted entry per AdisyonKalemId.
        builder.HasIndex(i => i.AdisyonKalemId)
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Matches filtering a station's entries by Durum, then ordering them by Oncelik and
        // KuyrugaGirisTarihi.
        builder.HasIndex(i => new { i.IstasyonId, i.Durum, i.Oncelik, i.KuyrugaGirisTarihi });
        builder.HasIndex(i => i.KuyrugaGirisTarihi);

        builder.HasOne(h => h.Istasyon)
            .WithMany()
            .HasForeignKey(f => f.IstasyonId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.HazirlayanPersonel)
            .WithMany()
            .HasForeignKey(f => f.HazirlayanPersonelId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
