/*
 * Links PersonelOturum to Personel with Restrict, so a Personel with sessions cannot be deleted.
 * It also indexes PersonelId with KapanisTarihi for one person's session lookups.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelOturumConfiguration : MellanexEntityConfiguration<PersonelOturum>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelOturum> builder)
    {
        builder.HasOne<Personel>(h => h.Personel)
            .WithMany()
            .HasForeignKey(f => f.PersonelId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => new { i.PersonelId, i.KapanisTarihi });
    }
}
