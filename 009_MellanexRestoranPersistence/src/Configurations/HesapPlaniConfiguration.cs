/*
 * Configures HesapPlani: required Kod and Ad, an optional UstHesapKodu, and an index on Kod.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class HesapPlaniConfiguration : MellanexEntityConfiguration<HesapPlani>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<HesapPlani> builder)
    {
        builder.Property(p => p.Kod).HasMaxLength(30).IsRequired();
        builder.Property(p => p.Ad).HasMaxLength(150).IsRequired();
        // Has the same 30-character limit as Kod, so any stored code fits as a parent code; in
        // this configuration it is plain text, not a foreign key.
        builder.Property(p => p.UstHesapKodu).HasMaxLength(30);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.HasIndex(i => i.Kod);
    }
}
