/*
 * Maps Personel columns and enforces several uniqueness rules, all limited to rows that are not
 * soft-deleted: AuthUserId globally, PersonelKodu within a SubeId, and a non-empty KullaniciAdi
 * within a SubeId. Rol is indexed for filtering.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelConfiguration : MellanexEntityConfiguration<Personel>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Personel> builder)
    {
        builder.Property(p => p.AuthUserId).IsRequired();

        builder.Property(p => p.KullaniciAdi).HasMaxLength(100);

        builder.Property(p => p.PersonelKodu).IsRequired().HasMaxLength(20);

        builder.Property(p => p.Ad).IsRequired().HasMaxLength(75);

        builder.Property(p => p.Soyad).IsRequired().HasMaxLength(75);

        builder.Property(p => p.PinHash).HasMaxLength(255);

        builder.HasIndex(i => i.AuthUserId).IsUnique().HasFilter("\"RowIsDeleted\" = false");

        // Uniqueness is scoped per SubeId, so the same PersonelKodu may repeat across different
        // SubeId values.
        builder
            .HasIndex(i => new { i.SubeId, i.PersonelKodu })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // The filter also excludes an empty KullaniciAdi, so any number of live rows in one SubeId
        // can hold '' without a conflict.
        builder
            .HasIndex(i => new { i.SubeId, i.KullaniciAdi })
            .IsUnique()
            .HasFilter("\"KullaniciAdi\" <> '' and \"RowIsDeleted\" = false");

        builder.HasIndex(i => i.Rol);
    }
}
