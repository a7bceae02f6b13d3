/*
 * Maps PazarYeriSiparis text columns with length limits and its money columns with fixed
 * precision. Versiyon acts as an optimistic concurrency token. Platform plus PaketId is unique
 * with no RowIsDeleted filter, so a soft-deleted order still holds its package. Durum is indexed
 * on its own for status lookups.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PazarYeriSiparisConfiguration : MellanexEntityConfiguration<PazarYeriSiparis>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PazarYeriSiparis> builder)
    {
        builder.Property(p => p.PaketId).IsRequired().HasMaxLength(100);
        builder.Property(p => p.SiparisNo).IsRequired().HasMaxLength(50);
        builder.Property(p => p.KaynakUygulama).HasMaxLength(50);
        builder.Property(p => p.MusteriAdi).HasMaxLength(150);
        builder.Property(p => p.MusteriTelefonu).HasMaxLength(30);
        builder.Property(p => p.AramaKodu).HasMaxLength(20);
        builder.Property(p => p.TeslimatAdresi).HasMaxLength(1000);
        builder.Property(p => p.MusteriNotu).HasMaxLength(500);
        builder.Property(p => p.KalemOzeti).IsRequired().HasMaxLength(2000);
        builder.Property(p => p.OdemeYontemi).HasMaxLength(100);
        // Precision 14 with scale 2 leaves 12 digits before the point, so the largest value is
        // 999999999999.99.
        builder.Property(p => p.ToplamTutar).HasPrecision(14, 2);
        builder.Property(p => p.TeslimatTutari).HasPrecision(14, 2);
        // EF Core adds the Versiyon value it read to the UPDATE's WHERE clause. If another writer
        // changed it, no row matches and SaveChanges throws DbUpdateConcurrencyException instead
        // of overwriting.
        builder.Property(p => p.Versiyon).IsConcurrencyToken();
        // Aynı paket iki kez alınamaz.
        builder.HasIndex(i => new { i.Platform, i.PaketId }).IsUnique();
        builder.HasIndex(i => i.Durum);
    }
}
