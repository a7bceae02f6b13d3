/*
 * Holds quota names and a format for naming a device type in a quota.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class LisansKotaAdlari
{
    public const string Cihaz = "Cihaz";
    public const string GarsonCihazi = "GarsonCihazi";
    /// <summary>
    /// Kullanıcı and Şube contain non-ASCII letters, so ordinal comparisons need exactly these
    /// characters.
    /// </summary>
    public const string Kullanici = "Kullanıcı";
    public const string Sube = "Şube";

    /// <summary>
    /// Composite format string: string.Format fills {0} with the type name.
    /// </summary>
    public const string CihazTuruBicimi = "{0} cihazı";
}
