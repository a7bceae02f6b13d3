/*
 * Maps PersonelAvans with Tutar at precision 14,2 and Aciklama up to 500 characters. Both links,
 * to Personel and to Kasa, use Restrict, so neither row can be deleted while advances still
 * reference it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelAvansConfiguration : MellanexEntityConfiguration<PersonelAvans>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelAvans> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);

        builder.Property(p => p.Aciklama).HasMaxLength(500);

        builder.HasOne<Personel>(p => p.Personel)
            .WithMany()
            .HasForeignKey(p => p.PersonelId)
            .OnDelete(DeleteBehavior.Restrict);

        builder.HasOne<Kasa>(p => p.Kasa)
            .WithMany()
            .HasForeignKey(p => p.KasaId)
            .OnDelete(DeleteBehavior.Restrict);

        // SubeId leads the index, so queries that filter on SubeId and then on a Tarih range can
        // seek on it.
        builder.HasIndex(i => new { i.SubeId, i.Tarih });
    }
}
