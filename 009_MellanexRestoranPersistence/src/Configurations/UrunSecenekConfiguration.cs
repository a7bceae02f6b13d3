/*
 * Maps product options: a required name of up to 75 characters, a price addition with two
 * decimals, and a name that is unique within its group among undeleted rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations
{
    /// <summary>
    /// Ürün seçeneğinin EF Core haritalaması.
    /// </summary>
    public class UrunSecenekConfiguration : MellanexEntityConfiguration<UrunSecenek>
    {
        protected override void VarligiYapilandir(EntityTypeBuilder<UrunSecenek> builder)
        {
            builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);
            // Precision 14 with scale 2 allows up to 999999999999.99.
            builder.Property(p => p.EkFiyat).HasPrecision(14, 2);

            builder.HasIndex(i => new { i.GrupId, i.Ad })
                   .IsUnique()
                   .HasFilter(IndeksFiltreleri.Silinmemis);
        }
    }
}
