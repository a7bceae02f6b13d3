/*
 * Names the two automatic end-of-day setting keys and lists them as the settings anyone may read.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class SistemAyarSabitleri
{
    public const string GunSonuOtomatikSaat = "gunsonu.otomatik-saat";
    public const string GunSonuOtomatikTur = "gunsonu.otomatik-tur";
    public const string HerkeseAcikAyarlarTanimi = "Herkese açık ayarlar";

    public static readonly string[] HerkeseAcikAnahtarlar = { GunSonuOtomatikSaat, GunSonuOtomatikTur };
}
