/*
 * Maps the voucher header: text limits, money totals, indexes scoped by SubeId, and the
 * one-to-many link to its lines. The unique index is partial on RowIsDeleted. A soft-deleted
 * voucher therefore frees its FisNo for reuse within the same SubeId, while a second live voucher
 * with that number fails on insert.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="MuhasebeFisi"/> fiş yapılandırması.
/// </summary>
public class MuhasebeFisiConfiguration
    : MellanexEntityConfiguration<MuhasebeFisi>
{
    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<MuhasebeFisi> builder)
    {
        builder
            .Property(p => p.FisNo)
            .HasMaxLength(40)
            .IsRequired();

        builder
            .Property(p => p.Aciklama)
            .HasMaxLength(500);

        // This uses the same 14,2 scale as MuhasebeFisSatiri.Borc and Alacak, so a total can hold
        // any value a single line can.
        builder
            .Property(p => p.BorcToplam)
            .HasPrecision(14, 2);

        builder
            .Property(p => p.AlacakToplam)
            .HasPrecision(14, 2);

        // "Bu şubede şu tarihli fiş(ler)" aramaları için indeks.
        builder
            .HasIndex(i => new { i.SubeId, i.Tarih });

        // FişNo şube içinde tekil (silinmemiş kayıtlar arasında).
        builder
            .HasIndex(i => new { i.SubeId, i.FisNo })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Satırlar fişle birlikte silinir.
        builder
            .HasMany(h => h.Satirlar)
            .WithOne(s => s.Fis)
            .HasForeignKey(s => s.FisId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
