/*
 * Maps StokTransfer for Entity Framework Core: text lengths, two lookup indexes, and delete rules
 * toward the target branch, the two staff references and the line rows.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class StokTransferConfiguration : MellanexEntityConfiguration<StokTransfer>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<StokTransfer> builder)
    {
        builder.Property(p => p.Aciklama).HasMaxLength(500);
        builder.Property(p => p.SonucNotu).HasMaxLength(500);

        // Column order matters here. The index helps queries that filter on SubeId, then Durum,
        // then range or sort on GonderimTarihi. A filter on Durum alone cannot seek on it.
        builder.HasIndex(i => new { i.SubeId, i.Durum, i.GonderimTarihi });
        builder.HasIndex(i => new { i.HedefSubeId, i.Durum });

        builder.HasOne<Sube>(h => h.HedefSube).WithMany().HasForeignKey(f => f.HedefSubeId).OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
        builder.HasOne<Personel>(h => h.GonderenPersonel).WithMany().HasForeignKey(f => f.GonderenPersonelId).OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
        builder.HasOne<Personel>(h => h.TeslimAlanPersonel).WithMany().HasForeignKey(f => f.TeslimAlanPersonelId).OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

        // Deleting a transfer in the database deletes its Satirlar too. The Restrict rules above
        // do the opposite: they block deleting a Sube or Personel that a transfer still
        // references.
        builder.HasMany(h => h.Satirlar).WithOne(o => o.StokTransfer).HasForeignKey(f => f.StokTransferId).OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
    }
}
