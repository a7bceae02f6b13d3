/*
 * Maps OkcCihaz rows with a required Ad, length caps on the address, serial port and terminal
 * serial fields, and a partial unique index on SubeId plus Ad. A soft-deleted device no longer
 * holds its Ad, so the same name can be registered again within that SubeId.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OkcCihaz"/> yapılandırması.
/// Şube başına aynı ada sahip iki yazarkasa engellenir (filtrelenmiş
/// IsUnique).
/// </summary>
public class OkcCihazConfiguration
    : MellanexEntityConfiguration<OkcCihaz>
{
    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OkcCihaz> builder)
    {
        builder
            .Property(p => p.Ad)
            .IsRequired()
            .HasMaxLength(75);

        // On save, the database rejects values longer than these caps rather than truncating them.
        builder
            .Property(p => p.KopruAdresi)
            .HasMaxLength(200);

        builder
            .Property(p => p.CihazAdresi)
            .HasMaxLength(100);

        builder
            .Property(p => p.SeriPortu)
            .HasMaxLength(30);

        builder
            .Property(p => p.TerminalSeriNo)
            .HasMaxLength(20);

        builder
            .HasIndex(i => new { i.SubeId, i.Ad })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
