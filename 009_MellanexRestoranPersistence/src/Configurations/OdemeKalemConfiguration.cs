/*
 * Maps the rows that tie an Odeme to the AdisyonKalem rows it covers, with an amount and a
 * quantity on each row. Deleting an Odeme also removes its rows. An AdisyonKalem that still has
 * OdemeKalem rows cannot be deleted, so every row keeps a valid item reference.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OdemeKalem"/> ödeme-kalem bağlantı yapılandırması.
/// Ödeme silindiğinde kalemler de gider (Cascade).
/// </summary>
public class OdemeKalemConfiguration : MellanexEntityConfiguration<OdemeKalem>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OdemeKalem> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        // Scale 3 keeps fractional quantities: 1.5 is stored as 1.500, and at most nine integer
        // digits fit.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);

        builder.HasIndex(i => i.OdemeId);
        builder.HasIndex(i => i.AdisyonKalemId);

        builder.HasOne<Odeme>(h => h.Odeme)
            .WithMany(w => w.Kalemler)
            .HasForeignKey(f => f.OdemeId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne<AdisyonKalem>(h => h.AdisyonKalem)
            .WithMany(w => w.OdemeKalemleri)
            .HasForeignKey(f => f.AdisyonKalemId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
