/*
 * Maps stock requests, each with two 500-character notes, Restrict links to a KdsIstasyon and to
 * the requesting and fulfilling staff, and the lines the request owns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokTalebiConfiguration : MellanexEntityConfiguration<StokTalebi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokTalebi> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.SonucNotu).HasMaxLength(500);

        // The column order serves queries that filter by branch and status and then by request
        // date, such as listing one branch's requests in a given status by date.
        builder.HasIndex(i => new { i.SubeId, i.Durum, i.TalepTarihi });

        builder.HasOne(h => h.KdsIstasyon).WithMany().HasForeignKey(f => f.KdsIstasyonId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.TalepEdenPersonel).WithMany().HasForeignKey(f => f.TalepEdenPersonelId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.KarsilayanPersonel).WithMany().HasForeignKey(f => f.KarsilayanPersonelId).OnDelete(DeleteBehavior.Restrict);

        // Lines are deleted together with their request. This relationship is defined only here,
        // not in StokTalepSatiriConfiguration.
        builder.HasMany(h => h.Satirlar)
            .WithOne(p => p.StokTalebi)
            .HasForeignKey(p => p.StokTalebiId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
