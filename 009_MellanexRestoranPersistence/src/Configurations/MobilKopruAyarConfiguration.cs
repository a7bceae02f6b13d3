/*
 * Configures the mobile bridge settings, allowing one non-deleted row per branch and Hedef, so a
 * branch can hold one settings row for each target.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MobilKopruAyarConfiguration : MellanexEntityConfiguration<MobilKopruAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<MobilKopruAyar> builder)
    {
        builder.Property(p => p.SunucuAdresi).IsRequired().HasMaxLength(200);
        builder.Property(p => p.AnahtarKimligi).HasMaxLength(32);
        builder.Property(p => p.IsletmeSlug).HasMaxLength(24);
        builder.Property(p => p.SubeSlug).HasMaxLength(24);
        // HasDefaultValue is a database default: when Hedef still holds its CLR default at insert,
        // EF Core omits the column and the database stores KopruHedefi.Boss.
        builder.Property(p => p.Hedef).HasDefaultValue(KopruHedefi.Boss);

        builder.HasIndex(i => new { i.SubeId, i.Hedef })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
