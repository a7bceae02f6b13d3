/*
 * Maps Tedarikci, taking most text lengths from TedarikSabitleri so the domain limits and the
 * column sizes come from one place. The name is unique among non-deleted rows, and the Cari link
 * blocks deleting a referenced Cari.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TedarikciConfiguration : MellanexEntityConfiguration<Tedarikci>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Tedarikci> builder)
    {
        // Changing a TedarikSabitleri constant changes the column size here, and that change needs
        // a new migration to reach the database.
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(TedarikSabitleri.KisaMetinAzamiUzunlugu);
        builder.Property(p => p.Telefon).HasMaxLength(20);
        builder.Property(p => p.VergiNo).HasMaxLength(20);
        builder.Property(p => p.VergiDairesi).HasMaxLength(TedarikSabitleri.KisaMetinAzamiUzunlugu);
        builder.Property(p => p.YetkiliKisi).HasMaxLength(TedarikSabitleri.KisaMetinAzamiUzunlugu);
        builder.Property(p => p.Eposta).HasMaxLength(TedarikSabitleri.KisaMetinAzamiUzunlugu);
        builder.Property(p => p.Adres).HasMaxLength(TedarikSabitleri.AdresAzamiUzunlugu);
        // 34 characters is the longest IBAN any country uses.
        builder.Property(p => p.Iban).HasMaxLength(34);
        // Precision 14 with scale 2 caps the opening balance at 999999999999.99.
        builder.Property(p => p.AcilisBakiyesi).HasPrecision(14, 2);
        builder.Property(p => p.Notlar).HasMaxLength(TedarikSabitleri.NotAzamiUzunlugu);
        builder.Property(p => p.TedarikListesi).HasMaxLength(TedarikSabitleri.ListeAzamiUzunlugu);

        builder.HasIndex(i => i.Ad).IsUnique().HasFilter("\"RowIsDeleted\" = false");

        builder.HasOne<Cari>(p => p.Cari)
            .WithMany()
            .HasForeignKey(p => p.CariId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
