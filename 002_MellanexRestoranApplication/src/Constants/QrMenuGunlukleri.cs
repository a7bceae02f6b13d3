/*
 * Holds log message templates for the QR menu code. Each uses either a named placeholder or none,
 * and none uses a numbered one.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class QrMenuGunlukleri
{
    /// <summary>
    /// Both this template and the next use {SubeId}; with message-template logging the same name
    /// records the same property.
    /// </summary>
    public const string KayitHizliSatisaTasindi = "Restoran lisansı olmayan kurulumda QR kaydı hızlı satışa taşındı: {SubeId}";
    public const string KayitTasinamadi = "QR kaydı hızlı satışa taşınamadı, sonraki açılışta yeniden denenecek: {SubeId}";
    /// <summary>
    /// With no placeholders, these lines log as fixed text; passed to string.Format, a template
    /// with named placeholders would throw a FormatException.
    /// </summary>
    public const string KampanyaYayiniBasarisiz = "Kampanya değişikliği QR menüye gönderilemedi";
    public const string KayitYenilendi = "QR menü kaydı yenilendi, dinleme kanalı yeniden kuruluyor";
    /// <summary>
    /// Two placeholders, {IsletmeSlug} and {SubeSlug}, are filled in order from the arguments a
    /// message-template logger receives.
    /// </summary>
    public const string DinlemeBasladi = "QR menu dinleme kanali acildi: {IsletmeSlug}/{SubeSlug}";
    public const string DinlemeKoptu = "QR menü dinleme kanalı koptu, yeniden denenecek";
    public const string SunucuHatasi = "QR menü sunucusu hata döndü: {Yol} - {Mesaj}";
    public const string GonderimBasarisiz = "QR menü gönderimi başarısız: {Mesaj}";
    public const string SiparisCekilemedi = "QR siparişleri sunucudan çekilemedi";
    public const string AyarOkunamadi = "QR menü ayarı okunamadı, yeniden denenecek";
    public const string AyarSonrasiYayinBasarisiz = "QR menu ayari kaydedildi ancak yayindaki menu tazelenemedi";
}
