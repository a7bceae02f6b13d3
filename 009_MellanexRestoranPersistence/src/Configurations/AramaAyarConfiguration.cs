/*
 * Sets the length limit of AramaAyar's one configured column.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AramaAyarConfiguration : MellanexEntityConfiguration<AramaAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<AramaAyar> builder)
    {
        // Caps the column at 64 characters.
        builder.Property(p => p.GizliAnahtar).HasMaxLength(64);
    }
}
