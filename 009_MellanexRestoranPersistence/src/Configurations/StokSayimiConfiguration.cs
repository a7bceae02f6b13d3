/*
 * Maps stock counts with their total difference and value effect, two per-branch indexes for
 * lookups by date and by status, and the entries each count owns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokSayimiConfiguration : MellanexEntityConfiguration<StokSayimi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokSayimi> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(255);
        builder.Property(p => p.Ad).HasMaxLength(100);
        // ToplamFark is a quantity with three decimals, while TutarEtkisi is an amount with two.
        builder.Property(p => p.ToplamFark).HasPrecision(12, 3);
        builder.Property(p => p.TutarEtkisi).HasPrecision(14, 2);

        builder.HasIndex(i => new { i.SubeId, i.SayimTarihi });
        builder.HasIndex(i => new { i.SubeId, i.Durum });

        // Deleting a count also deletes its entries. However, StokHareketConfiguration links
        // movements to counts with Restrict, so a count that already has movements cannot be
        // deleted.
        builder.HasMany(h => h.Girisler)
            .WithOne(p => p.StokSayimi)
            .HasForeignKey(p => p.StokSayimiId)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasOne(h => h.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
    }
}
