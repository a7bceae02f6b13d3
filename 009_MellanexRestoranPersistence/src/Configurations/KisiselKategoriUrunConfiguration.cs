/*
 * Links products to personal categories, with at most one live link per pair, and drops the links
 * when the product is deleted.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KisiselKategoriUrunConfiguration : MellanexEntityConfiguration<KisiselKategoriUrun>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KisiselKategoriUrun> builder)
    {
        // (KisiselKategoriId, UrunId) cift filtreli unique (RowIsDeleted=false).
        builder.HasIndex(i => new { i.KisiselKategoriId, i.UrunId })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // With Cascade, deleting a Urun deletes every category link to it. Together with
        // KisiselKategoriConfiguration, deleting the category or its Personel also removes these
        // links.
        builder.HasOne(o => o.Urun)
            .WithMany()
            .HasForeignKey(f => f.UrunId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
