/*
 * Configures kitchen display stations: names unique per branch among non-deleted rows, an optional
 * printer link, and products that keep a station from being deleted.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KdsIstasyonConfiguration : MellanexEntityConfiguration<KdsIstasyon>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KdsIstasyon> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);

        // Soft-deleted stations, where RowIsDeleted is true, fall outside the index, so their
        // names can be reused in the same branch.
        builder.HasIndex(i => new { i.SubeId, i.Ad })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Yazici silindiginde istasyon kalir, YaziciId bosaltilir.
        builder.HasOne(o => o.Yazici)
            .WithMany()
            .HasForeignKey(f => f.YaziciId)
            .OnDelete(DeleteBehavior.SetNull);

        // With Restrict, deleting a station fails while any product still references it through
        // KdsIstasyonId.
        builder.HasMany(h => h.Urunler)
            .WithOne(w => w.KdsIstasyon)
            .HasForeignKey(f => f.KdsIstasyonId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
