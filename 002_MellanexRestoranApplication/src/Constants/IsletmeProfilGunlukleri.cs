/*
 * Log templates for loading the business profile from the license server or its local copy. Each
 * has one named placeholder, {IsletmeNo} or {Neden}, except the last, which has none.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class IsletmeProfilGunlukleri
{
    public const string ProfilAlindi = "İşletme profili lisans sunucusundan alındı: {IsletmeNo}";
    public const string ProfilAlinamadi = "İşletme profili alınamadı, yerel kopya kullanılacak: {Neden}";
    public const string YerelKopyaYuklendi = "İşletme profili yerel kopyadan yüklendi: {IsletmeNo}";
    public const string YerelKopyaOkunamadi = "İşletme profilinin yerel kopyası okunamadı: {Neden}";
    public const string AnahtarYok = "Lisans anahtari çözülemediği için işletme profili sorgulanmadı";
}
