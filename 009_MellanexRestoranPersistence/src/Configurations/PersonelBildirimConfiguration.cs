/*
 * Maps PersonelBildirim with Tur, Baslik and Govde required and length-limited, plus an optional
 * Veri of up to 4000 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelBildirimConfiguration : MellanexEntityConfiguration<PersonelBildirim>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelBildirim> builder)
    {
        builder.Property(p => p.Tur).IsRequired().HasMaxLength(60);

        builder.Property(p => p.Baslik).IsRequired().HasMaxLength(200);

        builder.Property(p => p.Govde).IsRequired().HasMaxLength(1000);

        builder.Property(p => p.Veri).HasMaxLength(4000);

        // PersonelId leads and RowCreatedDate follows, so listing one person's rows by creation
        // time can use this index. Queries on RowCreatedDate alone cannot seek on it.
        builder.HasIndex(i => new
        {
            i.PersonelId,
            i.RowCreatedDate
        });

        // Cascade deletes a Personel's notification rows together with the Personel.
        builder.HasOne<Personel>(o => o.Personel)
            .WithMany()
            .HasForeignKey(f => f.PersonelId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
