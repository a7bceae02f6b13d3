/*
 * Configures cost centres: the name is required and indexed without uniqueness, while Kod (20
 * characters) and Aciklama (500) only get length limits.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MasrafMerkeziConfiguration : MellanexEntityConfiguration<MasrafMerkezi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<MasrafMerkezi> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(20);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        builder.HasIndex(i => i.Ad);
    }
}
