/*
 * Maps QrMenuAyar columns with length limits; SunucuAdresi, both slug columns and AnahtarKimligi
 * are required. There is one live row per SubeId and Modul, linked to Sube.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class QrMenuAyarConfiguration : MellanexEntityConfiguration<QrMenuAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<QrMenuAyar> builder)
    {
        builder.Property(p => p.SunucuAdresi).IsRequired().HasMaxLength(200);
        // IsletmeSlug and SubeSlug are capped at 24 characters each, and AnahtarKimligi at 32, so
        // longer values are rejected by the database.
        builder.Property(p => p.IsletmeSlug).IsRequired().HasMaxLength(24);
        builder.Property(p => p.SubeSlug).IsRequired().HasMaxLength(24);
        builder.Property(p => p.AnahtarKimligi).IsRequired().HasMaxLength(32);
        builder.Property(p => p.MenuAdresi).HasMaxLength(300);
        builder.Property(p => p.VurguRengi).HasMaxLength(20);
        builder.Property(p => p.IsletmeAdi).HasMaxLength(160);
        builder.Property(p => p.SubeAdi).HasMaxLength(160);
        builder.Property(p => p.LogoYaniMetni).HasMaxLength(80);
        builder.Property(p => p.SekmeBasligi).HasMaxLength(120);
        builder.Property(p => p.CalismaSaatleri).HasMaxLength(1200);
        builder.Property(p => p.VarsayilanSablon).HasMaxLength(40);
        // The filter on RowIsDeleted lets a soft-deleted row for a SubeId and Modul pair stay
        // while a new live row takes its place.
        builder
            .HasIndex(i => new { i.SubeId, i.Modul })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // No OnDelete is set, so EF Core's default applies: Cascade if SubeId is a required key,
        // ClientSetNull if it is nullable.
        builder.HasOne<Sube>(o => o.Sube)
            .WithMany()
            .HasForeignKey(f => f.SubeId);
    }
}
