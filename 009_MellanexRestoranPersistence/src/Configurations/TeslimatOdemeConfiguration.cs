/*
 * Maps TeslimatOdeme, the payment rows of a Teslimat, which are reachable through
 * Teslimat.Odemeler and removed together with it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TeslimatOdemeConfiguration : MellanexEntityConfiguration<TeslimatOdeme>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TeslimatOdeme> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(12, 2);

        builder.HasIndex(i => i.TeslimatId);

        builder.HasOne<Teslimat>(o => o.Teslimat)
            .WithMany(m => m.Odemeler)
            .HasForeignKey(f => f.TeslimatId)
            .OnDelete(DeleteBehavior.Cascade);

        // Unlike Teslimat.OdemeTipiId, which is set to null, this link is Restrict: an OdemeTipi
        // used by any payment row cannot be deleted.
        builder.HasOne<OdemeTipi>(o => o.OdemeTipi)
            .WithMany()
            .HasForeignKey(f => f.OdemeTipiId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
