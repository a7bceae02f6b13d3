/*
 * Maps Banka: text limits, opening balance precision and a lookup index by SubeId and Ad.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class BankaConfiguration : MellanexEntityConfiguration<Banka>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Banka> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.BankaAdi).HasMaxLength(100);
        builder.Property(p => p.Sube).HasMaxLength(100);
        builder.Property(p => p.HesapNo).HasMaxLength(40);
        // Allows up to 34 characters.
        builder.Property(p => p.Iban).HasMaxLength(34);
        // Exactly three characters at most.
        builder.Property(p => p.DovizKodu).HasMaxLength(3);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.AcilisBakiyesi).HasPrecision(14, 2);

        // Not unique, so two accounts in one SubeId may share an Ad.
        builder.HasIndex(i => new { i.SubeId, i.Ad });
    }
}
