/*
 * Configures couriers, each bound to a staff record that cannot be deleted while a courier points
 * to it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KuryeConfiguration : MellanexEntityConfiguration<Kurye>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Kurye> builder)
    {
        builder.Property(p => p.PlakaNo).HasMaxLength(20);

        // A staff member can be a live courier only once per branch; after soft deletion the same
        // pair may be added again.
        builder.HasIndex(i => new { i.SubeId, i.PersonelId })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Index leading with SubeId for queries that filter one branch's couriers by Durum.
        builder.HasIndex(i => new { i.SubeId, i.Durum });

        builder.HasOne(o => o.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
    }
}
