/*
 * Maps stock movements, each storing the quantity before and after the change along with links to
 * its source: item, depot, supplier, bill line, count or purchase order line. Every link uses
 * Restrict, so none of those rows can be deleted while a movement refers to it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokHareketConfiguration : MellanexEntityConfiguration<StokHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokHareket> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(255);

        // Quantities use precision 12, scale 3, which gives nine whole digits and three decimals,
        // for example 123456789.125.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.OncekiMiktar).HasPrecision(12, 3);
        builder.Property(p => p.SonrakiMiktar).HasPrecision(12, 3);
        builder.Property(p => p.BirimFiyat).HasPrecision(14, 2);

        // Kalem bazlı hareket takibi için composite index
        builder.HasIndex(i => new { i.StokKalemId, i.RowCreatedDate });

        // Adisyon/Sayım back-link'leri için index
        builder.HasIndex(i => i.AdisyonKalemId);
        builder.HasIndex(i => i.StokSayimiId);

        builder.HasOne(h => h.StokKalem).WithMany().HasForeignKey(f => f.StokKalemId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.Tedarikci).WithMany().HasForeignKey(f => f.TedarikciId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.AdisyonKalem).WithMany().HasForeignKey(f => f.AdisyonKalemId).OnDelete(DeleteBehavior.Restrict);

        // Unlike the other links, this one names the inverse collection Hareketler on StokSayimi,
        // so a count can load the movements it produced.
        builder.HasOne(h => h.StokSayimi)
            .WithMany(w => w.Hareketler)
            .HasForeignKey(f => f.StokSayimiId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.Depo).WithMany().HasForeignKey(f => f.DepoId).OnDelete(DeleteBehavior.Restrict);
        // The purchase order line has no navigation property here; only the foreign key column and
        // its constraint are mapped.
        builder.HasOne<SatinAlmaSiparisSatiri>().WithMany().HasForeignKey(f => f.SatinAlmaSiparisSatiriId).OnDelete(DeleteBehavior.Restrict);
    }
}
