using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// Maps production orders, where each order makes one finished stock item.
/// </summary>
public class UretimEmriConfiguration : MellanexEntityConfiguration<UretimEmri>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<UretimEmri> builder)
    {
        // Uses the same 12,3 quantity precision as components and movements.
        builder.Property(p => p.Miktar).HasPrecision(12, 3);
        builder.Property(p => p.Aciklama).HasMaxLength(500);

        // Listeleme (tarih + sube) sıkça sorulur; ustune kapsayan indeks.
        builder.HasIndex(i => new { i.SubeId, i.Tarih });

        builder.HasOne(p => p.MamulStokKalem)
            .WithMany()
            .HasForeignKey(p => p.MamulStokKalemId)
            .OnDelete(DeleteBehavior.Restrict);   // üretim emri olan stok kalemi silinemez — önce emirler temizlenir
    }
}
