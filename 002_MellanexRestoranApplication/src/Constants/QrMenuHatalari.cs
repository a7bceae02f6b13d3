/*
 * Holds the error texts the QR menu code reports. All are fixed sentences except
 * SunucuAnahtariReddetti, which has one numbered placeholder.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class QrMenuHatalari
{
    /// <summary>
    /// This is a separate constant from MobilKopruMesajlari.LisansAnahtariYok, which ends with a
    /// period, so the two texts are not equal under comparison.
    /// </summary>
    public const string LisansAnahtariYok = "Lisans anahtarı bulunamadı";
    public const string QrModuluKapali = "QR menü modülü lisansa dahil değil";
    public const string SatisModuluKapali = "Bu menünün satış modülü lisansa dahil değil";
    public const string SubeCozulemedi = "Aktif şube çözülemedi";
    public const string SubeSlugTanimliDegil = "Bu şube lisansta QR menü için tanımlı değil";
    /// <summary>
    /// The longer texts here end with a period, while the shorter ones do not; comparing stored
    /// messages needs the exact text.
    /// </summary>
    public const string LisansSubeSluguTasimiyor = "Lisans anahtarınız QR menü şube kimliği taşımıyor. Müşteri temsilcinizden QR menü içeren yeni anahtar isteyin.";
    public const string SubeSlugSecilmedi = "Lisansta birden çok şube tanımlı. Kaydedilecek şubeyi seçin.";
    public const string KayitYok = "Önce QR menü sunucusuna kayıt olunmalı";
    public const string AnahtarYok = "QR menü erişim anahtarı bulunamadı";
    public const string UrunSecilmedi = "QR menüde gösterilecek ürün seçilmedi";
    public const string SunucuUlasilamadi = "QR menü sunucusuna ulaşılamadı";
    /// <summary>
    /// A composite format: string.Format puts the server's reason in place of {0}. Shown without
    /// formatting, the braces would appear literally.
    /// </summary>
    public const string SunucuAnahtariReddetti = "QR menü sunucusu lisans anahtarını kabul etmedi: {0}";
    public const string GonderimBasarisiz = "QR menü gönderimi başarısız";
    public const string SablonGecersiz = "Seçilen şablon bu menü için tanımlı değil";
    public const string SiparisBulunamadi = "QR sipariş bulunamadı";
    public const string SiparisBeklemedeDegil = "QR sipariş zaten karara bağlanmış";
    public const string SiparisMasasiYok = "Siparişteki masa sistemde bulunamadı";
    public const string SiparisUrunuYok = "Siparişteki ürün sistemde bulunamadı";
    public const string RedNedeniZorunlu = "Red nedeni zorunludur";
    public const string MasaBulunamadi = "Masa bulunamadı";
}
