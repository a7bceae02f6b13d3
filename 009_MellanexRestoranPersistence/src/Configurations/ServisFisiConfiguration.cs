/*
 * Maps the service slip entity to its table. It sets length limits and fee precision, links each
 * slip to its Cari and Personel rows, and adds an index for per-branch lookups by arrival date.
 * With Restrict, neither linked row can be deleted while a slip points at it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class ServisFisiConfiguration : MellanexEntityConfiguration<ServisFisi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<ServisFisi> builder)
    {
        builder.Property(p => p.Konu).IsRequired().HasMaxLength(200);
        builder.Property(p => p.Ekipman).HasMaxLength(200);
        builder.Property(p => p.ArizaAciklama).HasMaxLength(1000);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Precision 14, scale 2 allows twelve whole digits and two decimals, so the largest fee is
        // 999999999999.99.
        builder.Property(p => p.Ucret).HasPrecision(14, 2);

        builder.HasOne(p => p.Cari).WithMany().HasForeignKey(p => p.CariId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(p => p.Personel).WithMany().HasForeignKey(p => p.PersonelId).OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => new { i.SubeId, i.GelisTarihi });
    }
}
