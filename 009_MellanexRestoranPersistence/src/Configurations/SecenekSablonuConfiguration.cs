/*
 * Gives option templates a required name of up to 100 characters, required content and a
 * non-unique index on the name.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SecenekSablonuConfiguration : MellanexEntityConfiguration<SecenekSablonu>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SecenekSablonu> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Icerik).IsRequired();

        // The index is not unique, so several templates may share a name.
        builder.HasIndex(i => i.Ad);
    }
}
