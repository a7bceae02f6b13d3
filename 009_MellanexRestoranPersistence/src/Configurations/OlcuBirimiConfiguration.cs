/*
 * Maps units of measure with a required Ad and a short Kisaltma. Ad is indexed for lookups but not
 * unique, so the database allows two units with the same name.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OlcuBirimi"/> yapılandırması.
/// </summary>
public class OlcuBirimiConfiguration : MellanexEntityConfiguration<OlcuBirimi>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OlcuBirimi> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(60).IsRequired();
        builder.Property(p => p.Kisaltma).HasMaxLength(10);

        builder.HasIndex(i => i.Ad);
    }
}
