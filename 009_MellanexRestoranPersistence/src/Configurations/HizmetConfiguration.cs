/*
 * Maps the Hizmet entity's column limits, decimal precision and a name index through the
 * VarligiYapilandir hook of MellanexEntityConfiguration.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class HizmetConfiguration : MellanexEntityConfiguration<Hizmet>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Hizmet> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(150).IsRequired();
        builder.Property(p => p.Kod).HasMaxLength(30);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Precision 14 with scale 2 allows twelve integer digits, for example 999999999999.99.
        // KdvOrani's 5, 2 allows values up to 999.99, so 18 is stored as 18.00.
        builder.Property(p => p.Fiyat).HasPrecision(14, 2);
        builder.Property(p => p.KdvOrani).HasPrecision(5, 2);

        // This index is not unique, so two services may share a name.
        builder.HasIndex(i => i.Ad);
    }
}
