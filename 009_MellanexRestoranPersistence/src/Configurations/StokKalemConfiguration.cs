/*
 * Maps stock items: name, barcode, quantity and cost columns, links to supplier and depot, and two
 * unique indexes whose filters leave soft-deleted rows out.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokKalemConfiguration : MellanexEntityConfiguration<StokKalem>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokKalem> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(150);

        // Optimistic concurrency
        builder.Property(p => p.Versiyon).IsConcurrencyToken();

        // Tedarikçi silinince bağlı stok kalemlerinin TedarikciId'si null'lanır
        builder.HasOne(p => p.Tedarikci).WithMany().HasForeignKey(p => p.TedarikciId).OnDelete(DeleteBehavior.SetNull);
        // Deleting a supplier sets TedarikciId to null on the matching items. This index lets
        // those rows, and per-supplier item lists, be found without scanning the table.
        builder.HasIndex(p => p.TedarikciId);

        builder.HasOne(p => p.Depo).WithMany().HasForeignKey(p => p.DepoId).OnDelete(DeleteBehavior.Restrict);

        // Quantity columns allow nine whole digits and three decimals, while price columns allow
        // twelve whole digits and two decimals.
        builder.Property(p => p.MevcutMiktar).HasPrecision(12, 3);
        builder.Property(p => p.KritikSeviye).HasPrecision(12, 3);
        builder.Property(p => p.SonAlisFiyati).HasPrecision(14, 2);
        // A name must be unique within one branch and depot, so the same name may appear in
        // another depot. A soft-deleted row no longer blocks its name.
        builder.HasIndex(i => new { i.SubeId, i.DepoId, i.Ad })
            .IsUnique()
            .HasFilter("\"RowIsDeleted\" = false");

        // Barkod (opsiyonel): şube içinde, silinmemiş kayıtlar arasında tekil.
        builder.Property(p => p.Barkod).HasMaxLength(64);
        // Rows with a null Barkod fall outside this index, so any number of items in a branch may
        // have no barcode.
        builder.HasIndex(i => new { i.SubeId, i.Barkod })
            .IsUnique()
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"Barkod\" IS NOT NULL"));

        // Maliyet alanları.
        builder.Property(p => p.OrtalamaMaliyet).HasPrecision(14, 2);
        builder.Property(p => p.MaksimumSeviye).HasPrecision(12, 3);
    }
}
