/*
 * Configures how QrMenuUrunu rows map to the database through the VarligiYapilandir override of
 * the shared MellanexEntityConfiguration base.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class QrMenuUrunuConfiguration : MellanexEntityConfiguration<QrMenuUrunu>
{
    /// <summary>
    /// The unique index on SubeId and UrunId skips rows where RowIsDeleted is true, so a menu entry
    /// can be soft-deleted and the same product added again to that branch without a conflict.
    /// </summary>
    protected override void VarligiYapilandir(EntityTypeBuilder<QrMenuUrunu> builder)
    {
        // Bir ürün aynı şubede yalnızca bir kez menüde yer alabilir.
        builder.HasIndex(i => new { i.SubeId, i.UrunId })
            .HasFilter("\"RowIsDeleted\" = false")
            .IsUnique();

        // Both relations use WithMany() with no argument, so neither Urun nor Sube gets a
        // collection of menu entries.
        builder.HasOne<Urun>(o => o.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId);

        builder.HasOne<Sube>(o => o.Sube)
            .WithMany()
            .HasForeignKey(f => f.SubeId);
    }
}
