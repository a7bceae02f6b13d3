/*
 * Maps Adisyon to its table: text lengths, money precision, defaults, indexes and relations to the
 * Masa, AcanPersonel, Kalemler, Odemeler and IadeKaynakAdisyon links. The filtered unique indexes
 * let the database, not only the application, enforce two rules: each non-zero number appears once
 * per SubeId, and each MasaId has at most one open row. The raw filter strings use quoted column
 * names, so renaming a property or changing how Durum is stored means editing those strings too.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AdisyonConfiguration : MellanexEntityConfiguration<Adisyon>
{
    /// <summary>
    /// The filter compares Durum to the text 'Acik', so it only matches if Durum is stored as that
    /// text.
    /// </summary>
    private const string TekAcikAdisyonFiltresi = "\"Durum\" = 'Acik' AND \"RowIsDeleted\" = false";

    protected override void VarligiYapilandir(EntityTypeBuilder<Adisyon> builder)
    {
        // EF never generates AdisyonNo; 0 is the unnumbered state that the SubeId/AdisyonNo index
        // below leaves out.
        builder.Property(p => p.AdisyonNo).ValueGeneratedNever().HasDefaultValue(0L);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.MusteriAdi).HasMaxLength(150);
        builder.Property(p => p.MusteriTelefon).HasMaxLength(20);
        builder.Property(p => p.MusteriAdres).HasMaxLength(500);
        builder.Property(p => p.KampanyaAdi).HasMaxLength(150);

        // EF puts the original Versiyon in the WHERE clause of updates and deletes. When another
        // writer has changed it, no row matches and SaveChanges throws
        // DbUpdateConcurrencyException.
        builder.Property(p => p.Versiyon).IsConcurrencyToken();
        builder.Property(p => p.BilgiFisiBasildi).HasDefaultValue(false);
        // Precision 14, scale 2 allows up to 12 integer digits, for example 999999999999.99.
        builder.Property(p => p.AraToplam).HasPrecision(14, 2);
        builder.Property(p => p.IndirimTutari).HasPrecision(14, 2);
        builder.Property(p => p.KdvTutari).HasPrecision(14, 2);
        builder.Property(p => p.GenelToplam).HasPrecision(14, 2);

        // Example: two rows in one SubeId with AdisyonNo 0 both pass, while two undeleted rows
        // with 17 are rejected.
        builder.HasIndex(i => new { i.SubeId, i.AdisyonNo })
            .IsUnique()
            .HasFilter("\"AdisyonNo\" <> 0 AND \"RowIsDeleted\" = false");

        builder.HasIndex(i => i.IadeKaynakAdisyonId);

        // Restrict keeps a source Adisyon from being deleted while a return row still points to
        // it.
        builder.HasOne(h => h.IadeKaynakAdisyon)
            .WithMany()
            .HasForeignKey(f => f.IadeKaynakAdisyonId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => i.KasaOturumId);

        builder.HasIndex(i => new { i.Durum, i.MasaId });

        // At most one open, undeleted Adisyon per MasaId; closed or deleted rows do not count.
        builder.HasIndex(i => i.MasaId)
            .IsUnique()
            .HasFilter(TekAcikAdisyonFiltresi);

        builder.HasIndex(i => new { i.Durum, i.KapanisTarihi });

        builder.HasIndex(i => new { i.SubeId, i.Durum, i.KapanisTarihi });

        builder.HasIndex(i => i.MusteriTelefon);

        builder.HasOne(h => h.Masa)
            .WithMany()
            .HasForeignKey(f => f.MasaId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne(h => h.AcanPersonel)
            .WithMany()
            .HasForeignKey(f => f.AcanPersonelId)
            .OnDelete(DeleteBehavior.Restrict);

        // Deleting an Adisyon deletes its Kalemler with it.
        builder.HasMany(h => h.Kalemler)
            .WithOne(w => w.Adisyon)
            .HasForeignKey(f => f.AdisyonId)
            .OnDelete(DeleteBehavior.Cascade);

        // Unlike Kalemler, existing Odemeler block deletion of the Adisyon.
        builder.HasMany(h => h.Odemeler)
            .WithOne(w => w.Adisyon)
            .HasForeignKey(f => f.AdisyonId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
