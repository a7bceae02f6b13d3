/*
 * Maps SubeUrunFiyat, a price tied to a Sube and an Urun. Deleting either parent cascades to its
 * price rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SubeUrunFiyatConfiguration : MellanexEntityConfiguration<SubeUrunFiyat>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SubeUrunFiyat> builder)
    {
        builder.Property(p => p.Fiyat).HasPrecision(18, 2);

        // Only rows with RowIsDeleted false count here. A second live price for the same SubeId
        // and UrunId fails on insert, while soft-deleted rows for that pair may pile up.
        builder.HasIndex(i => new { i.SubeId, i.UrunId })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        builder.HasOne<Sube>(o => o.Sube)
            .WithMany()
            .HasForeignKey(f => f.SubeId)
            .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

        builder.HasOne<Urun>(o => o.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId)
            .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
    }
}
