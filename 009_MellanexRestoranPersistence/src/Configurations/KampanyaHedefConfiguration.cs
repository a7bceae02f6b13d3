/*
 * Adds plain, non-unique indexes to campaign targets for lookups by campaign, product or category.
 * The link to Kampanya and its cascade delete are configured in KampanyaConfiguration.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KampanyaHedefConfiguration : MellanexEntityConfiguration<KampanyaHedef>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KampanyaHedef> builder)
    {
        builder.HasIndex(i => i.KampanyaId);
        builder.HasIndex(i => i.UrunId);
        // Nothing here stops the same product or category from appearing twice for one campaign.
        builder.HasIndex(i => i.KategoriId);
    }
}
