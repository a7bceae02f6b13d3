/*
 * Configures role definitions with a name that is unique among active rows and a module list
 * packed into one comma-separated column. It also sets the links to permission rows and staff.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mellanex.Restoran.Persistence.Configurations;

public class RolTanimiConfiguration : MellanexEntityConfiguration<RolTanimi>
{
    /// <summary>
    /// The ValueComparer on Moduller compares the lists item by item in order, builds a hash from
    /// every entry and takes snapshots with ToList. Because of this, EF Core notices when the list
    /// is changed in place, not only when it is replaced.
    /// </summary>
    protected override void VarligiYapilandir(EntityTypeBuilder<RolTanimi> builder)
    {
        builder.Property(p => p.Ad).IsRequired().HasMaxLength(60);
        builder.Property(p => p.Aciklama).HasMaxLength(200);

        // Aynı adda birden fazla aktif rol olmaz.
        builder.HasIndex(i => i.Ad)
            .HasFilter("\"RowIsDeleted\" = false").IsUnique();

        // Modül listesi tek bir sütunda virgülle tutulur.
        builder.Property(p => p.Moduller)
            .HasConversion(
                deger => string.Join(',', deger),
                metin => ModulleriCoz(metin),
                new ValueComparer<List<string>>(
                    (sol, sag) => sol!.SequenceEqual(sag!),
                    deger => deger.Aggregate(0, (birikim, oge) => HashCode.Combine(birikim, oge.GetHashCode())),
                    deger => deger.ToList()))
            .HasMaxLength(400)
            .HasDefaultValue(new List<string>());

        // Deleting a role also deletes its Yetkiler rows. Restrict refuses the delete while any
        // Personel still references the role.
        builder.HasMany(h => h.Yetkiler).WithOne(w => w.RolTanimi)
            .HasForeignKey(f => f.RolTanimiId).OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(h => h.Personeller).WithOne(w => w.RolTanimi)
            .HasForeignKey(f => f.RolTanimiId).OnDelete(DeleteBehavior.Restrict);
    }

    /// <summary>
    /// Reverses the string.Join used on save. For example, "Mutfak, ,Kasa " becomes
    /// ["Mutfak","Kasa"] because entries are trimmed and empty ones dropped. Module names
    /// containing a comma do not come back unchanged.
    /// </summary>
    private static List<string> ModulleriCoz(string? metin)
    {
        // A null, empty or whitespace-only column value comes back as an empty list, never null.
        if (string.IsNullOrWhiteSpace(metin))
        {
            return new List<string>();
        }

        return metin.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
    }
}
