/*
 * Fixes the four action values of the permission column and gives each a display name and a sort
 * position.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Yetkilendirme işlem sütunu değerlerinin tek sözleşmesi.
/// </summary>
public static class YetkiIslemAdlari
{
    public const string Okuma = "Reading";
    public const string Yazma = "Writing";
    public const string Guncelleme = "Updating";
    public const string Silme = "Deleting";

    /// <summary>İşlemin gösterilen adı; bilinmeyen işlem küçük harfle döner.</summary>
    public static string Ad(string islem) =>
        Adlar.TryGetValue(islem, out var ad) ? ad : islem.ToLowerInvariant();

    /// <summary>İşlemin sıra numarası; bilinmeyen işlem 9 alır.</summary>
    public static int Sira(string islem) => Siralar.TryGetValue(islem, out var sira) ? sira : 9;

    /// <summary>
    /// The default comparer is case-sensitive, so "reading" has no entry: Ad returns "reading" and
    /// Sira returns 9.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> Adlar =
        new Dictionary<string, string>
        {
            [Okuma] = "görüntüleme",
            [Yazma] = "ekleme",
            [Guncelleme] = "düzenleme",
            [Silme] = "silme",
        };

    /// <summary>
    /// Positions 1 to 4 follow Okuma, Yazma, Guncelleme and Silme; the fallback of 9 puts any
    /// unknown action after these four.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, int> Siralar =
        new Dictionary<string, int>
        {
            [Okuma] = 1,
            [Yazma] = 2,
            [Guncelleme] = 3,
            [Silme] = 4,
        };
}
