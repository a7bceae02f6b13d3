/*
 * Configures brands with a required name of up to 100 characters and an optional description.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MarkaConfiguration : MellanexEntityConfiguration<Marka>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Marka> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // The name index is not unique, so two brands may share a name.
        builder.HasIndex(i => i.Ad);
    }
}
