/*
 * Configures EBelgeAyar column limits and a filtered unique index that allows one non-deleted row
 * per SubeId and Saglayici pair. The filter is raw SQL naming the quoted RowIsDeleted column, so
 * EF does not check it; renaming that column means editing the filter string too.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class EBelgeAyarConfiguration : MellanexEntityConfiguration<EBelgeAyar>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<EBelgeAyar> builder)
    {
        // The column holds at most 11 characters.
        builder.Property(p => p.GondericiVkn).HasMaxLength(11);
        builder.Property(p => p.GondericiUnvan).HasMaxLength(200);
        builder.Property(p => p.GondericiEtiket).HasMaxLength(100);
        builder.Property(p => p.ApiAnahtariMaskeli).HasMaxLength(64);
        builder.Property(p => p.ApiSifresiMaskeli).HasMaxLength(64);

        // Şube ve sağlayıcı başına aktif ayar kaydı tek olmalı.
        // Silinmiş (RowIsDeleted) kayıt aynı sağlayıcı için yeniden ayar girilmesini engellemesin.
        builder.HasIndex(p => new { p.SubeId, p.Saglayici })
               .HasFilter("\"RowIsDeleted\" = false")
               .IsUnique();
    }
}
