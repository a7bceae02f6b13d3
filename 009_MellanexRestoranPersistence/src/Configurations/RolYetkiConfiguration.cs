/*
 * Limits the permission code length and keeps each active combination of role and permission
 * unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class RolYetkiConfiguration : MellanexEntityConfiguration<RolYetki>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<RolYetki> builder)
    {
        // The unique index spans Rol, RolTanimiId and YetkiKodu and ignores soft-deleted rows, so
        // a removed permission can be granted again.
        builder.Property(p => p.YetkiKodu).IsRequired().HasMaxLength(120);

        // Bir rol bir yetkiyi en fazla bir kez taşır.
        builder.HasIndex(i => new { i.Rol, i.RolTanimiId, i.YetkiKodu })
            .HasFilter("\"RowIsDeleted\" = false").IsUnique();
    }
}
