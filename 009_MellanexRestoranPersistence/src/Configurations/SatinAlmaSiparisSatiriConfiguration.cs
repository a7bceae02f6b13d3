/*
 * Configures purchase order lines: quantity and price precision, indexes on the parent order and
 * the stock item, and the link to the stock item.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SatinAlmaSiparisSatiriConfiguration : MellanexEntityConfiguration<SatinAlmaSiparisSatiri>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SatinAlmaSiparisSatiri> builder)
    {
        // Quantities keep three decimals, up to 999,999,999.999. Prices and amounts keep two
        // decimals with twelve integer digits.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.TeslimAlinanMiktar).HasPrecision(12, 3);
        builder.Property(p => p.BirimFiyat).HasPrecision(14, 2);
        builder.Property(p => p.TeslimAlinanTutar).HasPrecision(14, 2);

        builder.HasIndex(i => i.SatinAlmaSiparisiId);
        builder.HasIndex(i => i.StokKalemId);

        // Restrict blocks deleting a stock item that order lines use. The link to the parent order
        // is set in SatinAlmaSiparisiConfiguration.
        builder.HasOne(h => h.StokKalem).WithMany().HasForeignKey(f => f.StokKalemId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
