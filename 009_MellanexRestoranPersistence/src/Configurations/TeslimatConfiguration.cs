/*
 * Maps Teslimat: a database-generated TeslimatNo, customer and note lengths, and branch and
 * courier lookup indexes. Partial unique indexes tie a source order to one live delivery. SetNull
 * links make deleting a referenced row clear the reference instead of deleting the delivery.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class TeslimatConfiguration : MellanexEntityConfiguration<Teslimat>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<Teslimat> builder)
    {
        // Sistem autonum: GENERATED ALWAYS AS IDENTITY.
        builder.Property(p => p.TeslimatNo).ValueGeneratedOnAdd().UseIdentityAlwaysColumn();

        builder.Property(p => p.MusteriAdi).HasMaxLength(120);
        builder.Property(p => p.MusteriTelefon).HasMaxLength(24);
        builder.Property(p => p.MusteriAdres).HasMaxLength(400);
        builder.Property(p => p.Not).HasMaxLength(300);
        builder.Property(p => p.BasarisizlikNedeni).HasMaxLength(200);
        // Precision 12 with scale 2 caps the amount to collect at 9999999999.99.
        builder.Property(p => p.TahsilatTutari).HasPrecision(12, 2);

        builder.HasIndex(i => new { i.SubeId, i.Durum });
        // This is kept apart from the SubeId and Durum index so that one courier's deliveries by
        // status can be found within a branch without scanning the whole branch.
        builder.HasIndex(i => new { i.SubeId, i.KuryeId, i.Durum });

        // Bir adisyon/siparis ayni anda yalniz 1 aktif teslimatla iliskili olabilir.
        builder.HasIndex(i => i.AdisyonId).IsUnique()
            .HasFilter("\"AdisyonId\" is not null and \"RowIsDeleted\" = false");
        // The same one-live-delivery rule holds for marketplace orders. Null keys are excluded, so
        // any number of deliveries may have no PazarYeriSiparisId.
        builder.HasIndex(i => i.PazarYeriSiparisId).IsUnique()
            .HasFilter("\"PazarYeriSiparisId\" is not null and \"RowIsDeleted\" = false");

        // Adisyon/Sipariş/Kurye/OdemeTipi silinirse teslimattaki referans null'a cekilir.
        builder.HasOne<Adisyon>(o => o.Adisyon)
            .WithMany()
            .HasForeignKey(f => f.AdisyonId)
            .OnDelete(DeleteBehavior.SetNull);
        builder.HasOne<PazarYeriSiparis>(o => o.PazarYeriSiparis)
            .WithMany()
            .HasForeignKey(f => f.PazarYeriSiparisId)
            .OnDelete(DeleteBehavior.SetNull);
        builder.HasOne<Kurye>(o => o.Kurye)
            .WithMany(m => m.Teslimatlar)
            .HasForeignKey(f => f.KuryeId)
            .OnDelete(DeleteBehavior.SetNull);

        builder.HasOne<OdemeTipi>(o => o.OdemeTipi)
            .WithMany()
            .HasForeignKey(f => f.OdemeTipiId)
            .OnDelete(DeleteBehavior.SetNull);
    }
}
