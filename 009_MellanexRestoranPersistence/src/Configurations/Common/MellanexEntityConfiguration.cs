/*
 * Maps the key and status columns shared by every entity derived from MellanexBaseEntity, then
 * passes the builder to each subclass through VarligiYapilandir. Configure fixes the order: key,
 * ignored flags and the status index first, entity-specific mapping last.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Persistence.Configurations.Common
{
    /// <summary>
    /// Temel varlık alanlarını (anahtar, durum bayrakları) aynı şekilde haritalayan soyut konfigürasyon.
    /// </summary>
    public abstract class MellanexEntityConfiguration<TEntity> : IEntityTypeConfiguration<TEntity>
        where TEntity : MellanexBaseEntity
    {
        public void Configure(EntityTypeBuilder<TEntity> builder)
        {
            builder.HasKey(k => k.Id);

            builder.Property(p => p.Id).ValueGeneratedOnAdd();

            // These two members get no column, so only RowIsActive and RowIsDeleted are stored.
            builder.Ignore(i => i.RowActiveAndNotDeleted);
            builder.Ignore(i => i.RowIsNotDeleted);

            builder.HasIndex(i => new { i.RowIsActive, i.RowIsDeleted });

            VarligiYapilandir(builder);
        }

        protected abstract void VarligiYapilandir(EntityTypeBuilder<TEntity> builder);
    }
}
