/*
 * Configures Cihaz: required identity and name fields, a unique CihazKimligi among non-deleted
 * rows, an optional Salon link and Oturumlar rows tied to their device.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class CihazConfiguration : MellanexEntityConfiguration<Cihaz>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Cihaz> builder)
    {
        builder.Property(p => p.CihazKimligi).IsRequired().HasMaxLength(64);
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(100);
        builder.Property(p => p.KasaAdi).HasMaxLength(100);
        // 45 characters holds the longest textual IPv6 form, including one with an embedded IPv4
        // address.
        builder.Property(p => p.IpAdresi).HasMaxLength(45);

        // CihazKimligi benzersiz — yalnızca silinmemiş (aktif) kayıtlar için;
        // silinmiş kayıtla aynı kimlik yeniden eklenebilsin.
        builder.HasIndex(p => p.CihazKimligi)
               .HasFilter("\"RowIsDeleted\" = false")
               .IsUnique();

        // Deleting a Salon clears BolgeSalonId on its devices instead of blocking the delete, so
        // BolgeSalonId has to stay nullable.
        builder.HasOne<Salon>(h => h.BolgeSalon)
               .WithMany()
               .HasForeignKey(f => f.BolgeSalonId)
               .OnDelete(DeleteBehavior.SetNull);
        // Deleting a Cihaz also deletes every Oturum row whose CihazId points at it.
        builder.HasMany(h => h.Oturumlar)
               .WithOne(w => w.Cihaz!)
               .HasForeignKey(f => f.CihazId)
               .OnDelete(DeleteBehavior.Cascade);
    }
}
