/*
 * Maps the entries of a stock count: a quantity with three decimals, Restrict links to the counted
 * item and the staff member, and an index on count plus item. The link to the count itself is
 * configured from the StokSayimi side.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokSayimGirisiConfiguration : MellanexEntityConfiguration<StokSayimGirisi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokSayimGirisi> builder)
    {
        builder.Property(p => p.Miktar).HasPrecision(12, 3);

        // The index is not unique, so the same item may be entered more than once in one count.
        builder.HasIndex(i => new { i.StokSayimiId, i.StokKalemId });

        builder.HasOne(h => h.StokKalem).WithMany().HasForeignKey(f => f.StokKalemId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
    }
}
