/*
 * Maps printers with limits on name and address length, display defaults, and a name unique per
 * branch among undeleted rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations
{
    /// <summary>
    /// Yazıcının EF Core haritalaması.
    /// </summary>
    public class YaziciConfiguration : MellanexEntityConfiguration<Yazici>
    {
        protected override void VarligiYapilandir(EntityTypeBuilder<Yazici> builder)
        {
            builder.Property(p => p.Ad).IsRequired().HasMaxLength(50);
            builder.Property(p => p.Adres).IsRequired().HasMaxLength(150);
            // ValueGeneratedNever makes EF Core always send the entity's Port, so 9100 applies
            // only to inserts that omit the column outside EF Core.
            builder.Property(p => p.Port).HasDefaultValue(9100).ValueGeneratedNever();
            // Without ValueGeneratedNever, a KarakterGenisligi of 0 is left out on insert and the
            // database default is stored.
            builder.Property(p => p.KarakterGenisligi).HasDefaultValue(FisSabitleri.GenisKagitGenisligi);
            builder.Property(p => p.UstBilgi).HasMaxLength(200);
            builder.Property(p => p.AltBilgi).HasMaxLength(200);

            builder.HasIndex(i => new { i.SubeId, i.Ad })
                   .IsUnique()
                   .HasFilter(IndeksFiltreleri.Silinmemis);
        }
    }
}
