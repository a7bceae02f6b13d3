using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="Oda"/> yapılandırması.
/// </summary>
public class OdaConfiguration : MellanexEntityConfiguration<Oda>
{
    /// <summary>
    /// The room number is unique per branch among undeleted rows, so two branches may each have a
    /// room "101". A soft-deleted room frees its number.
    /// </summary>
    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Oda> builder)
    {
        builder
            .Property(p => p.OdaNo)
            .IsRequired()
            .HasMaxLength(20);

        builder
            .Property(p => p.Aciklama)
            .HasMaxLength(500);

        // "Bu şubede bu numarayla bir oda var mı" kontrolü için indeks.
        builder
            .HasIndex(i => new { i.SubeId, i.OdaNo })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Listelemede sık filtrelenen: şube + durum.
        builder
            .HasIndex(i => new { i.SubeId, i.Durum });

        // Oda → OdaTipi çok-bir: odası olan tip silinemez.
        builder
            .HasOne<OdaTipi>(o => o.OdaTipi)
            .WithMany(t => t.Odalar)
            .HasForeignKey(f => f.OdaTipiId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
