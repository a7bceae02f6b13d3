/*
 * Maps reservations with fixed money precision, branch-scoped indexes on check-in date and status,
 * and restricted links to guest, room type and room.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class RezervasyonConfiguration : MellanexEntityConfiguration<Rezervasyon>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Rezervasyon> builder)
    {
        builder.Property(p => p.Notlar).HasMaxLength(1000);
        // Precision 14 with scale 2 gives twelve integer digits, up to 999,999,999,999.99. The
        // same rule applies to the nightly price, the total and the deposit.
        builder.Property(p => p.GecelikFiyat).HasPrecision(14, 2);
        builder.Property(p => p.ToplamTutar).HasPrecision(14, 2);
        builder.Property(p => p.Kapora).HasPrecision(14, 2);

        // Both indexes start with SubeId, so queries that filter one branch by check-in date or by
        // status can use them.
        builder.HasIndex(i => new { i.SubeId, i.GirisTarihi });
        builder.HasIndex(i => new { i.SubeId, i.Durum });

        // Restrict refuses to delete a Misafir, OdaTipi or Oda while any reservation still points
        // to it.
        builder.HasOne<Misafir>(o => o.Misafir).WithMany()
            .HasForeignKey(f => f.MisafirId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<OdaTipi>(o => o.OdaTipi).WithMany()
            .HasForeignKey(f => f.OdaTipiId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Oda>(o => o.Oda).WithMany()
            .HasForeignKey(f => f.OdaId).OnDelete(DeleteBehavior.Restrict);
    }
}
