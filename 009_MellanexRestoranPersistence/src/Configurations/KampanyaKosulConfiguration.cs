/*
 * Requires each campaign condition's Deger value, up to 200 characters, and indexes KampanyaId so
 * a campaign's conditions load by key.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KampanyaKosulConfiguration : MellanexEntityConfiguration<KampanyaKosul>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KampanyaKosul> builder)
    {
        builder.Property(p => p.Deger).IsRequired().HasMaxLength(200);
        // The cascade delete from Kampanya, set in KampanyaConfiguration, also finds rows through
        // this column.
        builder.HasIndex(i => i.KampanyaId);
    }
}
