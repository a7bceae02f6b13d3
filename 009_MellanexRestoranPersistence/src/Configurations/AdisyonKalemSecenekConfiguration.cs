/*
 * Maps AdisyonKalemSecenek: extra price precision, one undeleted row per line and option, and a
 * link to UrunSecenek that cannot be deleted while it is in use.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AdisyonKalemSecenekConfiguration : MellanexEntityConfiguration<AdisyonKalemSecenek>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<AdisyonKalemSecenek> builder)
    {
        // Same 14,2 money precision as the line prices.
        builder.Property(p => p.EkFiyat).HasPrecision(14, 2);

        // Ayni kaleme ayni secenek tek satirda olur.
        builder.HasIndex(i => new { i.AdisyonKalemId, i.UrunSecenekId })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // An UrunSecenek referenced by any line option cannot be deleted.
        builder.HasOne(h => h.UrunSecenek)
            .WithMany()
            .HasForeignKey(f => f.UrunSecenekId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
