/*
 * Configures EBelge text limits, a unique Ettn among non-deleted rows, and a restricted link to
 * TicariBelge with its own index. The filter is raw SQL, so its quoted column name must match the
 * real RowIsDeleted column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class EBelgeConfiguration : MellanexEntityConfiguration<EBelge>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<EBelge> builder)
    {
        builder.Property(p => p.BelgeNo).HasMaxLength(32);
        builder.Property(p => p.GondericiEtiket).HasMaxLength(100);
        builder.Property(p => p.AliciEtiket).HasMaxLength(100);
        builder.Property(p => p.ZarfId).HasMaxLength(64);
        builder.Property(p => p.GibYaniti).HasMaxLength(500);
        builder.Property(p => p.HataMesaji).HasMaxLength(1000);
        builder.Property(p => p.IptalNedeni).HasMaxLength(500);

        // ETTN benzersiz — yalnızca silinmemiş (aktif) kayıtlar için; silinmiş kayıtla aynı ETTN yeniden kullanılabilsin.
        builder.HasIndex(p => p.Ettn)
               .HasFilter("\"RowIsDeleted\" = false")
               .IsUnique();

        // Explicit index for lookups by TicariBelgeId; it is not unique, so several EBelge rows
        // may point at the same TicariBelge through the WithMany link below.
        builder.HasIndex(p => p.TicariBelgeId);

        builder.HasOne(o => o.TicariBelge)
               .WithMany()
               .HasForeignKey(f => f.TicariBelgeId)
               .OnDelete(DeleteBehavior.Restrict);
    }
}
