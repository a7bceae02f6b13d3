/*
 * Maps key/value rows that belong to a payment type, enforcing the length of Anahtar and its
 * uniqueness within each OdemeTipiId.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OdemeTipiParametresi"/> ödeme tipi anahtar/değer eklentisi yapılandırması.
/// (OdemeTipiId, Anahtar) silinmemiş kayıtlar arasında tekildir.
/// </summary>
public class OdemeTipiParametresiConfiguration : MellanexEntityConfiguration<OdemeTipiParametresi>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OdemeTipiParametresi> builder)
    {
        builder.Property(p => p.Anahtar).IsRequired().HasMaxLength(40);

        builder.HasIndex(i => new { i.OdemeTipiId, i.Anahtar }).IsUnique().HasFilter("\"RowIsDeleted\" = false");

        // No OnDelete is given, so EF Core's convention applies. If OdemeTipiId is non-nullable,
        // deleting the type cascades to its rows; otherwise the key is set to null on tracked
        // dependents.
        builder.HasOne(o => o.OdemeTipi).WithMany(m => m.Parametreler)
            .HasForeignKey(f => f.OdemeTipiId);
    }
}
