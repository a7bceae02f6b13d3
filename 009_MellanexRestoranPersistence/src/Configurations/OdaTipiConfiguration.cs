using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OdaTipi"/> yapilandirmasi.
///
/// Kod indeksi tekil ve filtrelidir: silinmis kayitlar ve bos kodlar
/// tekillik kontrolune girmez.
/// </summary>
public class OdaTipiConfiguration : MellanexEntityConfiguration<OdaTipi>
{
    /// <summary>
    /// PostgreSQL unique indexes treat NULLs as distinct, so rows with a NULL Kod never collide,
    /// just as empty codes are excluded by the filter.
    /// </summary>
    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OdaTipi> builder)
    {
        builder
            .Property(p => p.Ad)
            .IsRequired()
            .HasMaxLength(100);

        builder
            .Property(p => p.Kod)
            .HasMaxLength(20);

        builder
            .Property(p => p.RenkKodu)
            .HasMaxLength(9);

        builder
            .Property(p => p.Aciklama)
            .HasMaxLength(500);

        // Precision 14, scale 2 allows nightly prices up to 999,999,999,999.99.
        builder
            .Property(p => p.VarsayilanGecelikFiyat)
            .HasPrecision(14, 2);

        // Bos olmayan kodlar silinmemis kayitlar arasinda tekil.
        builder
            .HasIndex(i => i.Kod)
            .IsUnique()
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"Kod\" <> ''"));
    }
}
