/*
 * Date format strings together with Turkish month and day names.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Tarih biçimleri ile ay ve gün adları.
/// </summary>
public static class TarihAdlari
{
    public const string GunBicimi = "dd.MM.yyyy";
    public const string KisaGunBicimi = "dd.MM";
    public const string AnahtarBicimi = "yyyy-MM-dd";

    /// <summary>
    /// January is at index 0, so a month number from 1 to 12 must be reduced by one before
    /// indexing.
    /// </summary>
    public static readonly string[] Aylar =
    [
        "Ocak", "Şubat", "Mart", "Nisan", "Mayıs", "Haziran",
        "Temmuz", "Ağustos", "Eylül", "Ekim", "Kasım", "Aralık"
    ];

    /// <summary>
    /// Starts with Sunday, matching DayOfWeek where Sunday is 0, so (int)DayOfWeek indexes this
    /// array directly.
    /// </summary>
    public static readonly string[] Gunler =
    [
        "Pazar", "Pazartesi", "Salı", "Çarşamba", "Perşembe", "Cuma", "Cumartesi"
    ];
}
