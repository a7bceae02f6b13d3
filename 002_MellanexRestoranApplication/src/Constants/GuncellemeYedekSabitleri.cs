/*
 * Pre-update backup settings: folder name, file prefix, a keep count of 10, and log templates with
 * named placeholders for the migration count, path and error.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class GuncellemeYedekSabitleri
{
    public const string KlasorAdi = "MELLANEX Yedekleri";

    public const string DosyaOneki = "guncelleme-oncesi-";

    public const int SaklanacakSayi = 10;

    public const string YedekAlindi = "Güncelleme öncesi yedek alındı ({Sayi} bekleyen migration): {Yol}";
    public const string YedekAlinamadi = "Güncelleme öncesi yedek alınamadı, migration yine uygulanacak: {Hata}";
}
