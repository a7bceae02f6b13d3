using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// Maps commercial documents; the document number is unique per branch and document type among rows
/// that are not deleted, and lines are removed together with their document.
/// </summary>
public class TicariBelgeConfiguration : MellanexEntityConfiguration<TicariBelge>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TicariBelge> builder)
    {
        builder.Property(p => p.BelgeNo).HasMaxLength(40).IsRequired();
        builder.Property(p => p.DovizKodu).HasMaxLength(3);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Totals keep 12 integer digits and 2 decimals, so 999,999,999,999.99 is the largest value
        // that fits.
        builder.Property(p => p.AraToplam).HasPrecision(14, 2);
        builder.Property(p => p.IskontoToplam).HasPrecision(14, 2);
        builder.Property(p => p.KdvToplam).HasPrecision(14, 2);
        builder.Property(p => p.GenelToplam).HasPrecision(14, 2);
        // The rate keeps the same 12 integer digits and 6 decimals, so the finer digits of an
        // exchange rate are kept when saved.
        builder.Property(p => p.Kur).HasPrecision(18, 6);

        // (sube + belgeTuru + tarih) indeksi.
        builder.HasIndex(i => new { i.SubeId, i.BelgeTuru, i.Tarih });

        // (sube + belgeTuru + belgeNo) tekil; soft-delete sonrası aynı numara tekrar kullanılabilsin diye filtreli.
        builder.HasIndex(i => new { i.SubeId, i.BelgeTuru, i.BelgeNo })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Indexed separately because these lookups do not begin with the branch column used by the
        // composite indexes.
        builder.HasIndex(i => i.CariId);
        builder.HasIndex(i => i.KaynakBelgeId);

        builder.HasOne(h => h.Cari)
            .WithMany()
            .HasForeignKey(f => f.CariId)
            .OnDelete(DeleteBehavior.Restrict);   // belgesi olan cari silinmez; önce belgeler temizlenir

        builder.HasOne(h => h.Personel)
            .WithMany()
            .HasForeignKey(f => f.PersonelId)
            .OnDelete(DeleteBehavior.Restrict);   // belgesi olan personel silinmez — satış geçmişi korunur

        builder.HasMany(h => h.Kalemler)
            .WithOne(k => k.Belge)
            .HasForeignKey(k => k.BelgeId)
            .OnDelete(DeleteBehavior.Cascade);    // satırlar belgenin parçası; belge silinince gider
    }
}
