/*
 * Maps a product's recipe lines, each linking a product to a stock item with a quantity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations
{
    /// <summary>
    /// Ürün reçetesinin EF Core haritalaması.
    /// </summary>
    public class UrunReceteConfiguration : MellanexEntityConfiguration<UrunRecete>
    {
        protected override void VarligiYapilandir(EntityTypeBuilder<UrunRecete> builder)
        {
            // Precision 12 with scale 3 allows nine integer digits and three decimals, e.g.
            // 999999999.999.
            builder.Property(p => p.Miktar).HasPrecision(12, 3);

            // The filter lets a soft-deleted line keep the same product and stock item pair while
            // a new live line is added.
            builder.HasIndex(i => new { i.UrunId, i.StokKalemId })
                   .IsUnique()
                   .HasFilter(IndeksFiltreleri.Silinmemis);

            builder.HasOne(h => h.StokKalem)
                   .WithMany()
                   .HasForeignKey(f => f.StokKalemId)
                   .OnDelete(DeleteBehavior.Restrict);
        }
    }
}
