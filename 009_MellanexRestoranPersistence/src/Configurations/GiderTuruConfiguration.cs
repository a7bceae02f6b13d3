/*
 * Configures GiderTuru text limits, with Ad required, and a non-unique index on Ad.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class GiderTuruConfiguration : MellanexEntityConfiguration<GiderTuru>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<GiderTuru> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(20);
        // Uses the same 30-character limit as HesapPlani.Kod, but no relationship to HesapPlani is
        // declared here.
        builder.Property(p => p.HesapKodu).HasMaxLength(30);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.HasIndex(i => i.Ad);
    }
}
