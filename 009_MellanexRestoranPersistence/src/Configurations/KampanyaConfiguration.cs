/*
 * Configures campaigns with two filtered unique indexes scoped to SubeId and cascade deletion of
 * their Kosullar and Hedefler rows. The child tables' own indexes are set in
 * KampanyaKosulConfiguration and KampanyaHedefConfiguration.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

/// <summary>
/// Kampanya — sube kapsamli. Kod bos degilse, KuponKodu dolu ise sube icinde benzersiz.
/// Kosullar ve Hedefler kampanya ile birlikte silinir.
/// </summary>
public class KampanyaConfiguration : MellanexEntityConfiguration<Kampanya>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Kampanya> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(150);
        builder.Property(p => p.Kod).HasMaxLength(30);
        builder.Property(p => p.KuponKodu).HasMaxLength(40);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.EtkiDegeri).HasPrecision(14, 2);

        // Rows with a null Kod also fall outside the filter, because NULL <> '' is not true.
        // AreNullsDistinct(false) makes a null SubeId count as equal, so two rows with a null
        // SubeId and Kod "A" collide.
        builder.HasIndex(i => new { i.SubeId, i.Kod })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"Kod\" <> ''"));

        // Here only rows with a null KuponKodu are filtered out. The same rule for a null SubeId
        // applies.
        builder.HasIndex(i => new { i.SubeId, i.KuponKodu })
            .IsUnique()
            .AreNullsDistinct(false)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"KuponKodu\" IS NOT NULL"));

        // Deleting a Kampanya row in the database deletes its conditions and targets along with
        // it.
        builder.HasMany(h => h.Kosullar).WithOne(w => w.Kampanya)
            .HasForeignKey(f => f.KampanyaId).OnDelete(DeleteBehavior.Cascade);
        builder.HasMany(h => h.Hedefler).WithOne(w => w.Kampanya)
            .HasForeignKey(f => f.KampanyaId).OnDelete(DeleteBehavior.Cascade);
    }
}
