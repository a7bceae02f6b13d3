/*
 * Maps transfers of an amount between a source and a target, with each side linked to a cash box
 * and a bank record, and indexed by branch and date.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations
{
    /// <summary>
    /// Virmanın EF Core haritalaması.
    /// </summary>
    public class VirmanConfiguration : MellanexEntityConfiguration<Virman>
    {
        protected override void VarligiYapilandir(EntityTypeBuilder<Virman> builder)
        {
            builder.Property(p => p.Tutar).HasPrecision(14, 2);
            builder.Property(p => p.Aciklama).HasMaxLength(500);

            // Restrict makes deleting a cash box or bank that a transfer still references fail,
            // rather than removing the transfer.
            builder.HasOne(p => p.KaynakKasa).WithMany().HasForeignKey(p => p.KaynakKasaId).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(p => p.KaynakBanka).WithMany().HasForeignKey(p => p.KaynakBankaId).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(p => p.HedefKasa).WithMany().HasForeignKey(p => p.HedefKasaId).OnDelete(DeleteBehavior.Restrict);
            builder.HasOne(p => p.HedefBanka).WithMany().HasForeignKey(p => p.HedefBankaId).OnDelete(DeleteBehavior.Restrict);

            // The index is non-unique, so a branch can have many transfers on the same date.
            builder.HasIndex(i => new { i.SubeId, i.Tarih });
        }
    }
}
