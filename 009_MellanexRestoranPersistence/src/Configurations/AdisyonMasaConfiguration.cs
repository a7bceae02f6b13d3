/*
 * Maps AdisyonMasa, which joins an Adisyon to its Masalar. It enforces at most one active,
 * undeleted link per MasaId. Links go away with their Adisyon, but a Masa cannot be deleted while
 * it is linked.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class AdisyonMasaConfiguration : MellanexEntityConfiguration<AdisyonMasa>
{
    /// <summary>
    /// A row counts only when RowIsActive is true and RowIsDeleted is false, so turning off either
    /// flag releases the table.
    /// </summary>
    private const string AcikBaglantiFiltresi = "\"RowIsActive\" = true AND \"RowIsDeleted\" = false";

    protected override void VarligiYapilandir(EntityTypeBuilder<AdisyonMasa> builder)
    {
        builder.HasIndex(i => i.AdisyonId);

        // Bir masa ayni anda yalnizca tek acik adisyonda yer alabilir.
        builder.HasIndex(i => i.MasaId)
            .IsUnique()
            .HasFilter(AcikBaglantiFiltresi);

        // Deleting an Adisyon deletes its table links.
        builder.HasOne(h => h.Adisyon)
            .WithMany(w => w.Masalar)
            .HasForeignKey(f => f.AdisyonId)
            .OnDelete(DeleteBehavior.Cascade);

        // A Masa with any link row cannot be deleted.
        builder.HasOne(h => h.Masa)
            .WithMany()
            .HasForeignKey(f => f.MasaId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
