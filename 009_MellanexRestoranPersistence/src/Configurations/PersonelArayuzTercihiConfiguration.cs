/*
 * Allows at most one live PersonelArayuzTercihi per PersonelId and Uygulama through a unique index
 * filtered on RowIsDeleted. Deleting the Personel row removes its preference rows by cascade.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

public class PersonelArayuzTercihiConfiguration : MellanexEntityConfiguration<PersonelArayuzTercihi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<PersonelArayuzTercihi> builder)
    {
        builder.HasIndex(i => new { i.PersonelId, i.Uygulama }).IsUnique().HasFilter("\"RowIsDeleted\" = false");

        builder.HasOne<Personel>(o => o.Personel).WithMany().HasForeignKey(f => f.PersonelId).OnDelete(DeleteBehavior.Cascade);
    }
}
