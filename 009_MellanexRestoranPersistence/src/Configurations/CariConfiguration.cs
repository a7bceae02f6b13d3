/*
 * Maps Cari: required name and phone, text limits, balance and risk precision, and indexes. The
 * unique rules ignore soft-deleted rows, so a deleted record frees its phone number or Kod for
 * reuse.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class CariConfiguration : MellanexEntityConfiguration<Cari>
{
    /// <summary>
    /// Shared filter that leaves soft-deleted rows out of the unique check.
    /// </summary>
    private const string SilinmemisFiltresi = "\"RowIsDeleted\" = false";

    protected override void VarligiYapilandir(EntityTypeBuilder<Cari> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(150);
        builder.Property(p => p.Telefon).IsRequired().HasMaxLength(20);
        builder.Property(p => p.Adres).HasMaxLength(500);
        builder.Property(p => p.Kod).HasMaxLength(30);
        builder.Property(p => p.Yetkili).HasMaxLength(120);
        builder.Property(p => p.Eposta).HasMaxLength(150);
        builder.Property(p => p.VergiDairesi).HasMaxLength(120);
        builder.Property(p => p.VergiNo).HasMaxLength(20);
        builder.Property(p => p.Notlar).HasMaxLength(1000);
        // Precision 18 allows 16 integer digits, wider than the 14,2 amounts elsewhere.
        builder.Property(p => p.AcilisBakiyesi).HasPrecision(18, 2);
        builder.Property(p => p.RiskLimiti).HasPrecision(18, 2);

        // Ayni tur icinde ayni telefonla ikinci cari acilmasin; silinmis kayit sayilmaz.
        builder.HasIndex(i => new { i.Tur, i.Telefon })
            .IsUnique()
            .HasFilter(SilinmemisFiltresi);

        // Plain index for searches by name; duplicate names are allowed.
        builder.HasIndex(i => i.Ad);

        // Null Kod values are left out, so any number of Cari rows may have no code. Among
        // undeleted rows, each non-null Kod must be unique.
        builder.HasIndex(i => i.Kod).IsUnique().HasFilter("\"Kod\" IS NOT NULL AND \"RowIsDeleted\" = false");

        // Not unique, so the same VergiNo can be stored twice.
        builder.HasIndex(i => i.VergiNo);
    }
}
