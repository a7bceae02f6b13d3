/*
 * Maps currencies with a required Kod and Ad and an optional Simge of up to five characters.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="ParaBirimi"/> yapılandırması (ISO 4217 kodu üzerinden indeksli).
/// </summary>
public class ParaBirimiConfiguration : MellanexEntityConfiguration<ParaBirimi>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<ParaBirimi> builder)
    {
        builder.Property(p => p.Kod).HasMaxLength(3).IsRequired();
        builder.Property(p => p.Ad).HasMaxLength(50).IsRequired();
        builder.Property(p => p.Simge).HasMaxLength(5);

        // This index is not unique: it speeds up lookups by Kod but does not stop two rows from
        // sharing a code.
        builder.HasIndex(i => i.Kod);
    }
}
