/*
 * Stores PersonelCihazJetonu tokens of up to 512 characters. Each token is unique among rows where
 * RowIsDeleted is false, and the rows are deleted by cascade with their Personel.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelCihazJetonuConfiguration : MellanexEntityConfiguration<PersonelCihazJetonu>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelCihazJetonu> builder)
    {
        builder.Property(p => p.Jeton).IsRequired().HasMaxLength(512);

        builder
            .HasIndex(i => i.Jeton)
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // The unique Jeton index cannot serve lookups by PersonelId, so this separate index covers
        // fetching one person's tokens.
        builder.HasIndex(i => i.PersonelId);

        builder.HasOne<Personel>(o => o.Personel)
            .WithMany()
            .HasForeignKey(f => f.PersonelId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
