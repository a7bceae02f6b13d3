/*
 * Sets column limits for cash boxes and indexes them by branch and name.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KasaConfiguration : MellanexEntityConfiguration<Kasa>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Kasa> builder)
    {
        builder.Property(p => p.Ad).HasMaxLength(100).IsRequired();
        // Three characters fit an ISO 4217 currency code such as "TRY".
        builder.Property(p => p.DovizKodu).HasMaxLength(3);
        builder.Property(p => p.Sorumlu).HasMaxLength(100);
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        // Values keep two decimal places and at most twelve integer digits.
        builder.Property(p => p.AcilisBakiyesi).HasPrecision(14, 2);

        // This index is not unique, so one branch may hold two boxes with the same name.
        builder.HasIndex(i => new { i.SubeId, i.Ad });
    }
}
