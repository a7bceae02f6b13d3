/*
 * Maps TedarikciOdeme: amount and note columns, an index for one supplier's payments by date, and
 * Restrict links to the supplier and the staff member.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TedarikciOdemeConfiguration : MellanexEntityConfiguration<TedarikciOdeme>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<TedarikciOdeme> builder)
    {
        builder.Property(p => p.Tutar).HasPrecision(14, 2);
        builder.Property(p => p.Aciklama).HasMaxLength(1000);

        builder.HasIndex(i => new { i.TedarikciId, i.OdemeTarihi });

        // Restrict keeps payment history intact, because a Tedarikci or Personel with payments
        // cannot be deleted in the database.
        builder.HasOne<Tedarikci>(h => h.Tedarikci).WithMany().HasForeignKey(f => f.TedarikciId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne<Personel>(h => h.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Restrict);
    }
}
