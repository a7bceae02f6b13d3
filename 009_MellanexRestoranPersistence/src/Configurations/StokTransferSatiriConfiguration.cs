/*
 * Maps StokTransferSatiri: two quantity columns, an index on the parent transfer key, and a
 * Restrict link to the stock item.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokTransferSatiriConfiguration : MellanexEntityConfiguration<StokTransferSatiri>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokTransferSatiri> builder)
    {
        // Precision 12 with scale 3 leaves 9 integer digits, so 999999999.999 is the largest
        // quantity either column can hold.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.TeslimAlinanMiktar).HasPrecision(12, 3);

        builder.HasIndex(i => i.StokTransferId);
        builder.HasOne<StokKalem>(h => h.StokKalem).WithMany().HasForeignKey(f => f.StokKalemId).OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
    }
}
