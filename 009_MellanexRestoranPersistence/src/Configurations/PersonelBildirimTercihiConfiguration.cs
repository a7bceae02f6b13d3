/*
 * Keeps one live PersonelBildirimTercihi per PersonelId and Tur, and deletes it by cascade with
 * its Personel.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelBildirimTercihiConfiguration : MellanexEntityConfiguration<PersonelBildirimTercihi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelBildirimTercihi> builder)
    {
        // The length of 60 matches PersonelBildirim.Tur, so any Tur value stored there also fits
        // here.
        builder.Property(p => p.Tur).IsRequired().HasMaxLength(60);

        builder
            .HasIndex(i => new { i.PersonelId, i.Tur })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        builder.HasOne<Personel>(o => o.Personel)
            .WithMany()
            .HasForeignKey(f => f.PersonelId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
