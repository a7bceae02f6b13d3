/*
 * Maps sync records, allowing one row per pair of table name and record id, and indexes them by
 * branch.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class SenkronKaydiConfiguration : MellanexEntityConfiguration<SenkronKaydi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<SenkronKaydi> builder)
    {
        builder.Property(p => p.Tablo).HasMaxLength(100).IsRequired();

        // Her tablo ve kayıt için yalnızca bir eşleme satırı tutulur.
        builder.HasIndex(i => new { i.Tablo, i.KayitId }).IsUnique();
        // The unique pair index above has no RowIsDeleted filter, so soft-deleted rows still count
        // toward uniqueness.
        builder.HasIndex(i => i.SubeId);
    }
}
