/*
 * Maps an event queue table for PostgreSQL. Sira is an increasing number that the database
 * generates, and three of the four indexes end in Sira. This lets readers page through events in
 * insertion order overall, per Kanal, or per AgregaTipi and AgregaId. The remaining index supports
 * filtering on IslenmeTarihi.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Configurations.Common;

namespace Mellanex.Restoran.Persistence.Configurations;

/// <summary>
/// <see cref="OlayKuyrugu"/> yapılandırması.
/// Sıra, veritabanının ürettiği kimlik sütunudur; olay verisi jsonb tutulur.
/// </summary>
public class OlayKuyruguConfiguration
    : MellanexEntityConfiguration<OlayKuyrugu>
{
    private const string JsonSutunTipi = "jsonb";

    protected override void VarligiYapilandir(
        Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<OlayKuyrugu> builder)
    {
        // Because the column is GENERATED ALWAYS, the database rejects an explicit Sira value on a
        // normal insert, so the application cannot choose the order.
        builder
            .Property(p => p.Sira)
            .ValueGeneratedOnAdd()
            .UseIdentityAlwaysColumn(); // GENERATED ALWAYS AS IDENTITY

        builder
            .Property(p => p.AgregaTipi)
            .IsRequired()
            .HasMaxLength(50);

        builder
            .Property(p => p.OlayTipi)
            .IsRequired()
            .HasMaxLength(75);

        // jsonb stores parsed JSON, so the key order and whitespace of the written payload are not
        // preserved.
        builder
            .Property(p => p.Veri)
            .IsRequired()
            .HasColumnType(JsonSutunTipi);

        builder
            .HasIndex(i => i.Sira)
            .IsUnique();

        builder
            .HasIndex(i => new { i.Kanal, i.Sira });

        builder
            .HasIndex(i => i.IslenmeTarihi);

        builder
            .HasIndex(i => new { i.AgregaTipi, i.AgregaId, i.Sira });
    }
}
