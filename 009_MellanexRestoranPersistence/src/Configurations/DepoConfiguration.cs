/*
 * Configures Depo text column limits and a per-branch name index, with Ad marked required.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class DepoConfiguration : MellanexEntityConfiguration<Depo>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Depo> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(20);
        builder.Property(p => p.Adres).HasMaxLength(255);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // SubeId comes first, so listing a branch's Depo rows by Ad can use this index; it is not
        // unique, so names may repeat.
        builder.HasIndex(i => new { i.SubeId, i.Ad });
    }
}
