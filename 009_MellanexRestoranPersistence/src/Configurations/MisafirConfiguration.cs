/*
 * Configures guests with required first and last names, length limits on contact and identity
 * fields, and indexes for finding a guest by KimlikNo or Telefon.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class MisafirConfiguration : MellanexEntityConfiguration<Misafir>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Misafir> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(100);
        builder.Property(p => p.Soyad).IsRequired().HasMaxLength(100);
        builder.Property(p => p.KimlikNo).HasMaxLength(32);
        builder.Property(p => p.Telefon).HasMaxLength(20);
        builder.Property(p => p.Eposta).HasMaxLength(150);
        builder.Property(p => p.Uyruk).HasMaxLength(60);
        builder.Property(p => p.Adres).HasMaxLength(500);
        builder.Property(p => p.Notlar).HasMaxLength(1000);

        // The filter is built by IndeksFiltreleri.VeSilinmemis from the condition that KimlikNo is
        // not null, so guests without a KimlikNo stay out of this non-unique index.
        builder.HasIndex(i => i.KimlikNo)
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"KimlikNo\" IS NOT NULL"));

        // Telefon is indexed without a filter or uniqueness, so null and repeated numbers are all
        // kept in it.
        builder.HasIndex(i => i.Telefon);
    }
}
