/*
 * Maps payment types with a required Ad of up to 50 characters that is unique only among rows not
 * marked deleted.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OdemeTipi"/> ödeme tipi yapılandırması (Nakit, Kredi Kartı...).
/// Ad, silinmemiş kayıtlar arasında tekildir.
/// </summary>
public class OdemeTipiConfiguration : MellanexEntityConfiguration<OdemeTipi>
{
    protected override void VarligiYapilandir(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OdemeTipi> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(50);
        // These defaults are written into the schema, so the database fills KasayaGirer with true
        // and CariMi with false whenever an insert omits the column.
        builder.Property(p => p.KasayaGirer).HasDefaultValue(true);
        builder.Property(p => p.CariMi).HasDefaultValue(false);

        builder.HasIndex(i => i.Ad).IsUnique().HasFilter("\"RowIsDeleted\" = false");
    }
}
