/*
 * Configures courier location records, which are deleted together with their courier.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class KuryeKonumKaydiConfiguration : MellanexEntityConfiguration<KuryeKonumKaydi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KuryeKonumKaydi> builder)
    {
        // The composite index lets reads for one courier filter or sort by KayitTarihiUtc without
        // scanning other couriers' rows.
        builder.HasIndex(i => new { i.KuryeId, i.KayitTarihiUtc });

        builder.HasOne(o => o.Kurye).WithMany().HasForeignKey(f => f.KuryeId).OnDelete(DeleteBehavior.Cascade);
    }
}
