/*
 * Maps AramaCihazi's three text columns: one required, two optional.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AramaCihaziConfiguration : MellanexEntityConfiguration<AramaCihazi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<AramaCihazi> builder)
    {
        // Ad cannot be null, and longer than 100 characters it is rejected.
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.CihazAdresi).HasMaxLength(100);
        builder.Property(p => p.HatNumarasi).HasMaxLength(20);
    }
}
