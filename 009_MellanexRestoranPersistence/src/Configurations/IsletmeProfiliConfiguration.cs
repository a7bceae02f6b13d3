/*
 * Sets column lengths and required flags for the business profile and adds a lookup index on
 * IsletmeNo.
 */
namespace Mellanex.Restoran.Persistence.Configurations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

public class IsletmeProfiliConfiguration : MellanexEntityConfiguration<IsletmeProfili>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<IsletmeProfili> builder)
    {
        // IsletmeNo and IsletmeSlug are required. A value longer than its limit is rejected by the
        // database on save; it is not truncated.
        builder.Property(p => p.IsletmeNo).IsRequired().HasMaxLength(16);
        builder.Property(p => p.IsletmeSlug).IsRequired().HasMaxLength(24);
        builder.Property(p => p.Unvan).IsRequired().HasMaxLength(200);
        builder.Property(p => p.VergiNo).HasMaxLength(20);
        builder.Property(p => p.VergiDairesi).HasMaxLength(100);
        builder.Property(p => p.Yetkili).HasMaxLength(100);
        builder.Property(p => p.Telefon).HasMaxLength(30);
        builder.Property(p => p.Eposta).HasMaxLength(120);
        builder.Property(p => p.Adres).HasMaxLength(400);
        builder.Property(p => p.SonSenkronHatasi).HasMaxLength(400);
        // Uses the same 16-character limit as IsletmeNo, so any IsletmeNo value fits here.
        builder.Property(p => p.MerkezIsletmeNo).HasMaxLength(16);

        // This index is not unique, so the schema alone does not stop two profiles from sharing an
        // IsletmeNo.
        builder.HasIndex(i => i.IsletmeNo);
    }
}
