/*
 * Sets column limits, a jsonb item list, lookup indexes and nullable links to a table and a bill
 * for QrSiparis rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class QrSiparisConfiguration : MellanexEntityConfiguration<QrSiparis>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<QrSiparis> builder)
    {
        builder.Property(p => p.MasaNo).HasMaxLength(20);
        builder.Property(p => p.MusteriAdi).HasMaxLength(80);
        builder.Property(p => p.Telefon).HasMaxLength(24);
        builder.Property(p => p.Adres).HasMaxLength(400);
        builder.Property(p => p.Not).HasMaxLength(300);
        builder.Property(p => p.RedNedeni).HasMaxLength(200);
        // Precision 12 with scale 2 leaves ten integer digits, so the largest amount is
        // 9,999,999,999.99.
        builder.Property(p => p.Tutar).HasPrecision(12, 2);
        // Kalemler is stored as a PostgreSQL jsonb column and may not be null.
        builder.Property(p => p.Kalemler).IsRequired().HasColumnType("jsonb");

        // Aynı şubede aynı dış kimlik birden fazla kez kaydedilemez.
        builder.HasIndex(i => new { i.SubeId, i.DisKimlik }).IsUnique();
        // The DisKimlik index above has no RowIsDeleted filter, so soft-deleted orders still count
        // toward uniqueness. This second index is not unique and covers filtering by branch and
        // status.
        builder.HasIndex(i => new { i.SubeId, i.Durum });

        // SetNull means deleting a Masa or Adisyon keeps the order and clears MasaId or AdisyonId,
        // so both keys must be nullable.
        builder.HasOne<Masa>(o => o.Masa)
            .WithMany()
            .HasForeignKey(f => f.MasaId)
            .OnDelete(DeleteBehavior.SetNull);

        builder.HasOne<Adisyon>(o => o.Adisyon)
            .WithMany()
            .HasForeignKey(f => f.AdisyonId)
            .OnDelete(DeleteBehavior.SetNull);
    }
}
