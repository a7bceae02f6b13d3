/*
 * Configures cash sessions. A filtered unique index limits open sessions, and foreign keys tie
 * each session to a device, the opening and closing staff, and its Adisyonlar.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class KasaOturumConfiguration : MellanexEntityConfiguration<KasaOturum>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<KasaOturum> builder)
    {
        builder.Property(p => p.AcilisTutari).HasPrecision(14, 2);
        builder.Property(p => p.SayilanKapanisTutari).HasPrecision(14, 2);

        builder.HasIndex(i => i.Durum);

        // Allows at most one row with Durum 'Acik' per SubeId, CihazId and Modul. The filter
        // compares text, so open sessions must hold exactly 'Acik' in that column. Under
        // PostgreSQL's default null handling, rows with a null CihazId never collide.
        builder.HasIndex(i => new { i.SubeId, i.CihazId, i.Modul })
            .IsUnique()
            .HasFilter(IndeksFiltreleri.VeSilinmemis("\"Durum\" = 'Acik'"));

        // Deleting a device keeps its sessions and clears CihazId, so that column must be
        // nullable.
        builder.HasOne(h => h.Cihaz).WithMany()
            .HasForeignKey(f => f.CihazId).OnDelete(DeleteBehavior.SetNull);
        builder.HasOne(h => h.AcanPersonel).WithMany()
            .HasForeignKey(f => f.AcanPersonelId).OnDelete(DeleteBehavior.Restrict);
        builder.HasOne(h => h.KapatanPersonel).WithMany()
            .HasForeignKey(f => f.KapatanPersonelId).OnDelete(DeleteBehavior.Restrict);
        // A session that still has adisyons cannot be deleted.
        builder.HasMany(h => h.Adisyonlar).WithOne(w => w.KasaOturum)
            .HasForeignKey(f => f.KasaOturumId).OnDelete(DeleteBehavior.Restrict);
    }
}
