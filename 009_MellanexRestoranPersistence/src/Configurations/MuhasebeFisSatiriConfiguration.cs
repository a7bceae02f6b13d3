/*
 * Sets column limits and an index for ledger voucher lines through the VarligiYapilandir override.
 * The link from each line to its parent voucher, with cascade delete, is declared on the parent
 * side in MuhasebeFisiConfiguration.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="MuhasebeFisSatiri"/> fiş satırı yapılandırması.
/// </summary>
public class MuhasebeFisSatiriConfiguration
    : MellanexEntityConfiguration<MuhasebeFisSatiri>
{
    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<MuhasebeFisSatiri> builder)
    {
        builder
            .Property(p => p.HesapKodu)
            .HasMaxLength(30)
            .IsRequired();

        builder
            .Property(p => p.HesapAdi)
            .HasMaxLength(150);

        builder
            .Property(p => p.Aciklama)
            .HasMaxLength(255);

        // Precision 14 with scale 2 leaves twelve integer digits, so 999999999999.99 is the
        // largest Borc or Alacak the column can hold.
        builder
            .Property(p => p.Borc)
            .HasPrecision(14, 2);

        builder
            .Property(p => p.Alacak)
            .HasPrecision(14, 2);

        builder
            .HasIndex(i => i.FisId);
    }
}
