/*
 * Maps system settings as key/value rows. The key is required and at most 100 characters, and is
 * unique only among rows whose RowIsDeleted is false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SistemAyarConfiguration : MellanexEntityConfiguration<SistemAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SistemAyar> builder)
    {
        builder.Property(p => p.Anahtar).HasMaxLength(100).IsRequired();
        // No length is set for Deger, so the value column takes the provider's default string
        // type.
        builder.Property(p => p.Deger);

        // Anahtar, silinmemiş kayıtlar arasında tekildir.
        builder.HasIndex(i => i.Anahtar)
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");
    }
}
