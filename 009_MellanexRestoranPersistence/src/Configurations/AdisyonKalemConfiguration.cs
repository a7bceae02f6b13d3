/*
 * Maps AdisyonKalem: quantity, price and tax precision, kitchen fields and links. Its Secenekler
 * and its single KdsKuyruk row depend on the line and are removed with it. Product, staff and
 * return-source links block deletion of their targets.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AdisyonKalemConfiguration : MellanexEntityConfiguration<AdisyonKalem>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<AdisyonKalem> builder)
    {
        builder.Property(p => p.IptalIkramNedeni).HasMaxLength(255);
        builder.Property(p => p.MutfakNotu).HasMaxLength(255);
        // Rows inserted without a value start as not sent to the kitchen.
        builder.Property(p => p.MutfagaGonderildi).HasDefaultValue(false);

        // Coklu istemci ayni kalem satirina deger verirse Versiyon kolonu ezilmeyi yakalar.
        builder.Property(p => p.Versiyon).IsConcurrencyToken();

        // Scale 3 keeps fractional quantities such as 1.250 exactly.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.BirimFiyat).HasPrecision(14, 2);
        builder.Property(p => p.SecenekEkFiyat).HasPrecision(14, 2);
        builder.Property(p => p.SatirToplam).HasPrecision(14, 2);
        // Precision 5, scale 2 caps the rate at 999.99.
        builder.Property(p => p.KdvOrani).HasPrecision(5, 2);
        builder.Property(p => p.IslemKimligi).HasMaxLength(120);

        builder.HasIndex(i => i.AdisyonId);

        builder.HasIndex(i => i.UrunId);

        builder.HasIndex(i => i.IadeKaynakKalemId);

        // A non-null IslemKimligi may appear only once, and the filter does not skip deleted rows.
        // Rows with null are all allowed.
        builder.HasIndex(i => i.IslemKimligi).IsUnique().HasFilter("\"IslemKimligi\" IS NOT NULL");

        // A returned line cannot be physically deleted while a return line references it.
        builder.HasOne(h => h.IadeKaynakKalem)
            .WithMany()
            .HasForeignKey(f => f.IadeKaynakKalemId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.EkleyenPersonel)
            .WithMany()
            .HasForeignKey(f => f.EkleyenPersonelId)
            .OnDelete(DeleteBehavior.Restrict);

        // Deleting a line also deletes its Secenekler.
        builder.HasMany(h => h.Secenekler)
            .WithOne(w => w.AdisyonKalem)
            .HasForeignKey(f => f.AdisyonKalemId)
            .OnDelete(DeleteBehavior.Cascade);

        // One-to-one link with the foreign key on KdsKuyruk; the queue row is deleted along with
        // its line.
        builder.HasOne(h => h.KdsKuyruk)
            .WithOne(w => w.AdisyonKalem)
            .HasForeignKey<KdsKuyruk>(f => f.AdisyonKalemId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
