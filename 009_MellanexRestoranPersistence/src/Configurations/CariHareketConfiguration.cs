/*
 * Sets how CariHareket rows are stored: Tutar as a fixed-point decimal, lookup indexes, and six
 * references to other entities, each declared with Restrict so a referenced row cannot be deleted
 * while a movement still points at it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class CariHareketConfiguration : MellanexEntityConfiguration<CariHareket>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<CariHareket> builder)
    {
        // Up to 14 digits with 2 after the point, so the largest amount is 999,999,999,999.99.
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.Aciklama).HasMaxLength(255);

        // CariId comes first, so this index serves queries by CariId alone and by CariId with a
        // date range or order.
        builder.HasIndex(i => new { i.CariId, i.HareketTarihi });
        builder.HasIndex(i => i.OdemeId);

        builder.HasOne<Cari>(h => h.Cari).WithMany().HasForeignKey(f => f.CariId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Personel>(h => h.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Odeme>(h => h.Odeme).WithMany().HasForeignKey(f => f.OdemeId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Adisyon>(h => h.Adisyon).WithMany().HasForeignKey(f => f.AdisyonId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<OdemeTipi>(h => h.OdemeTipi).WithMany().HasForeignKey(f => f.OdemeTipiId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<TicariBelge>(h => h.TicariBelge).WithMany().HasForeignKey(f => f.TicariBelgeId).OnDelete(DeleteBehavior.Restrict);

        builder.HasIndex(i => i.TicariBelgeId);
    }
}
