/*
 * Maps CariGrup to the database through the shared entity configuration base, setting column
 * limits and a lookup index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class CariGrupConfiguration : MellanexEntityConfiguration<CariGrup>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<CariGrup> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(20);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Not unique, so two groups may share a name; the index only speeds searches by Ad.
        builder.HasIndex(i => i.Ad);
    }
}
