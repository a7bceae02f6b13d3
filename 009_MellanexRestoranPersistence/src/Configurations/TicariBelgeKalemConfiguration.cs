/*
 * Maps invoice line rows: decimal precision for quantity, price, discount, VAT rate and line
 * total, an index on the parent document key, and a restrict link so a product still used on lines
 * cannot be deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TicariBelgeKalemConfiguration : MellanexEntityConfiguration<TicariBelgeKalem>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TicariBelgeKalem> builder)
    {
        builder.Property(p => p.HizmetAdi).HasMaxLength(200);
        // Quantity keeps 3 decimals and up to 9 integer digits, so a weighed amount such as 1.250
        // keeps its fraction.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.BirimFiyat).HasPrecision(14, 2);
        // Percent columns (5,2) hold values up to 999.99, e.g. 18.00.
        builder.Property(p => p.IskontoYuzde).HasPrecision(5, 2);
        builder.Property(p => p.KdvOrani).HasPrecision(5, 2);
        builder.Property(p => p.SatirToplam).HasPrecision(14, 2);

        builder.HasIndex(i => i.BelgeId);

        builder.HasOne(h => h.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
