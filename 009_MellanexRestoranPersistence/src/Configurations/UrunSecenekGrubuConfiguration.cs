/*
 * Maps a product's option groups, with a name unique per product among undeleted rows and a
 * cascading link to the group's options.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations
{
    /// <summary>
    /// Ürün seçenek grubunun EF Core haritalaması.
    /// </summary>
    public class UrunSecenekGrubuConfiguration : MellanexEntityConfiguration<UrunSecenekGrubu>
    {
        protected override void VarligiYapilandir(EntityTypeBuilder<UrunSecenekGrubu> builder)
        {
            builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);
            // Both defaults equal the CLR default 0, so when EF Core omits a zero on insert, 0 is
            // still stored.
            builder.Property(p => p.EnAzSecim).HasDefaultValue((short)0);
            builder.Property(p => p.EnCokSecim).HasDefaultValue((short)0);

            builder.HasIndex(i => new { i.UrunId, i.Ad })
                   .IsUnique()
                   .HasFilter(IndeksFiltreleri.Silinmemis);

            // A hard delete of a group removes its options, but setting RowIsDeleted leaves them
            // untouched.
            builder.HasMany(h => h.Secenekler)
                   .WithOne(w => w.Grup)
                   .HasForeignKey(f => f.GrupId)
                   .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
