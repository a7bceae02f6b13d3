/*
 * Configures table reservations with customer contact fields, indexes for table-status and
 * branch-time lookups, and links to the table and an optional account.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MasaRezervasyonConfiguration : MellanexEntityConfiguration<MasaRezervasyon>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<MasaRezervasyon> builder)
    {
        builder.Property(p => p.MusteriAdi).HasMaxLength(120);
        builder.Property(p => p.Telefon).HasMaxLength(32);
        builder.Property(p => p.Not).HasMaxLength(250);

        builder.HasIndex(i => new { i.MasaId, i.Durum });
        // Index on SubeId then RezervasyonSaati suits listing one branch's reservations by time
        // range.
        builder.HasIndex(i => new { i.SubeId, i.RezervasyonSaati });

        // Deleting a table removes its reservations.
        builder.HasOne(o => o.Masa).WithMany().HasForeignKey(f => f.MasaId).OnDelete(DeleteBehavior.Cascade);
        // SetNull keeps the reservation when its Cari is deleted and clears CariId instead, so
        // CariId must be nullable.
        builder.HasOne(o => o.Cari).WithMany().HasForeignKey(f => f.CariId).OnDelete(DeleteBehavior.SetNull);
    }
}
