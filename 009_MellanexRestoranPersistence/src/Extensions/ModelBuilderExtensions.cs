/*
 * Switches every enum-typed property in the model, nullable ones included, to string storage
 * capped at 40 non-unicode characters. It replaces any converter set on those properties earlier.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Mellanex.Restoran.Persistence.Extensions;

/// <summary>
/// Model olusturma yardimcilari.
/// </summary>
public static class ModelBuilderExtensions
{
    /// <summary>
    /// Tum enum ozelliklerini en fazla 40 karakterlik, unicode olmayan metin olarak saklar.
    /// </summary>
    public static ModelBuilder EnumleriMetneCevir(this ModelBuilder modelBuilder)
    {
        // Only entity types already in the model are scanned, so this must run after entity
        // configuration; types added later keep their default mapping.
        var enumOzellikleri = modelBuilder.Model.GetEntityTypes()
            .SelectMany(entityType => entityType.GetProperties())
            .Where(property =>
                (Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType).IsEnum);

        foreach (var property in enumOzellikleri)
        {
            // A nullable enum is unwrapped so the converter is built for the enum type itself.
            var clrType = Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType;
            var converterType = typeof(EnumToStringConverter<>).MakeGenericType(clrType);

            property.SetValueConverter((ValueConverter)Activator.CreateInstance(converterType)!);
            property.SetMaxLength(40);
            property.SetIsUnicode(false);
        }

        return modelBuilder;
    }
}
