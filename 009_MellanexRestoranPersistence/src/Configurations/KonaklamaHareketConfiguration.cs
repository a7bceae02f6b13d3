/*
 * Configures stay movements with a required description of at most 255 characters and a
 * two-decimal amount; the link to the stay is set up from the Konaklama side, where deletion
 * cascades.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KonaklamaHareketConfiguration : MellanexEntityConfiguration<KonaklamaHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KonaklamaHareket> builder)
    {
        builder.Property(p => p.Aciklama).IsRequired().HasMaxLength(255);
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.HasIndex(i => i.KonaklamaId);
    }
}
