/*
 * Configures personal categories owned by staff members, along with their product entries, which
 * are removed together with the owning staff record.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KisiselKategoriConfiguration : MellanexEntityConfiguration<KisiselKategori>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KisiselKategori> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(60);
        // Nine characters hold "#" plus eight hex digits.
        builder.Property(p => p.RenkKodu).IsRequired().HasMaxLength(9); // #RRGGBBAA

        // The column order suits listing one person's categories for an Uygulama sorted by Sira.
        // The index is not unique, so equal Sira values are allowed.
        builder.HasIndex(i => new { i.PersonelId, i.Uygulama, i.Sira });

        // Deleting a Personel removes their categories, and through the next relationship it also
        // removes those categories' product entries.
        builder.HasOne(o => o.Personel).WithMany()
            .HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(h => h.Urunler).WithOne(w => w.KisiselKategori)
            .HasForeignKey(f => f.KisiselKategoriId).OnDelete(DeleteBehavior.Cascade);
    }
}
