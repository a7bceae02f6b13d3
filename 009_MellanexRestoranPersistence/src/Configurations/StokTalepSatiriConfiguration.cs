/*
 * Maps request lines with requested and fulfilled quantities of three decimals, a note of up to
 * 255 characters, and a Restrict link to the stock item, so an item named on a line cannot be
 * deleted.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokTalepSatiriConfiguration : MellanexEntityConfiguration<StokTalepSatiri>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokTalepSatiri> builder)
    {
        builder.Property(p => p.Not).HasMaxLength(255);
        builder.Property(p => p.IstenenMiktar).HasPrecision(12, 3);
        builder.Property(p => p.KarsilananMiktar).HasPrecision(12, 3);

        // This index speeds up loading all lines of one request.
        builder.HasIndex(i => i.StokTalebiId);

        builder.HasOne(h => h.StokKalem).WithMany().HasForeignKey(f => f.StokKalemId).OnDelete(DeleteBehavior.Restrict);
    }
}
