/*
 * Configures purchase orders: field lengths, an order number unique per branch, query indexes, and
 * restricted links to supplier, warehouse and creating staff. Orders own their lines, which are
 * deleted with them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SatinAlmaSiparisiConfiguration : MellanexEntityConfiguration<SatinAlmaSiparisi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SatinAlmaSiparisi> builder)
    {
        builder.Property(p => p.SiparisNo).HasMaxLength(32).IsRequired();
        // The length comes from SatinAlmaSabitleri.AciklamaUzunlugu, so changing that constant
        // changes the column size and needs a new migration.
        builder.Property(p => p.Aciklama).HasMaxLength(SatinAlmaSabitleri.AciklamaUzunlugu);
        builder.Property(p => p.KapanisNedeni).HasMaxLength(500);
        builder.Property(p => p.ToplamTutar).HasPrecision(14, 2);

        // The order number is unique only among active rows in a branch, so the number of a
        // soft-deleted order can be used again.
        builder.HasIndex(i => new { i.SubeId, i.SiparisNo })
            .HasFilter("\"RowIsDeleted\" = false").IsUnique();
        // Column order matters: the index serves queries that filter by branch and then status,
        // and sort or range over the order date.
        builder.HasIndex(i => new { i.SubeId, i.Durum, i.SiparisTarihi });
        builder.HasIndex(i => i.TedarikciId);

        builder.HasOne(h => h.Tedarikci).WithMany().HasForeignKey(f => f.TedarikciId)
            .OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.Depo).WithMany().HasForeignKey(f => f.DepoId)
            .OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.OlusturanPersonel).WithMany().HasForeignKey(f => f.OlusturanPersonelId)
            .OnDelete(DeleteBehavior.Restrict);

        // Cascade deletes an order's lines along with it. Restrict on the other links refuses to
        // delete a supplier, warehouse or staff member that an order still references.
        builder.HasMany(h => h.Satirlar).WithOne(o => o.SatinAlmaSiparisi)
            .HasForeignKey(f => f.SatinAlmaSiparisiId).OnDelete(DeleteBehavior.Cascade);
    }
}
