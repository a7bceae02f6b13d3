/*
 * Limits the branch name, branch identity, token and rejection reason lengths, with only SubeAdi
 * marked required.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>Merkez/şube veri paylaşım istekleri yapılandırması.</summary>
public class MerkezPaylasimIstegiConfiguration : MellanexEntityConfiguration<MerkezPaylasimIstegi>
{
    protected override void VarligiYapilandir(EntityTypeBuilder<MerkezPaylasimIstegi> builder)
    {
        builder.Property(p => p.SubeAdi).HasMaxLength(160).IsRequired();
        builder.Property(p => p.SubeKimligi).HasMaxLength(100);
        builder.Property(p => p.Token).HasMaxLength(64);
        builder.Property(p => p.RedNedeni).HasMaxLength(300);

        // Indexes Token for lookups by its value; the index is not unique, so the database does
        // not stop two requests sharing one token.
        builder.HasIndex(i => i.Token);
    }
}
