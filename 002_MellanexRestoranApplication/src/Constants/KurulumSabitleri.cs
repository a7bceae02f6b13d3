/*
 * Holds the fixed values for first-run setup: configuration keys, default names and records,
 * validation limits, and message texts. Every member is a const, so its value is copied into
 * calling code at compile time, and changing one takes effect only after dependent projects are
 * rebuilt.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class KurulumSabitleri
{
    /// <summary>
    /// In .NET configuration the colon separates sections, so these keys all read values under one
    /// "Kurulum" section; as environment variables the colon is written as a double underscore.
    /// </summary>
    public const string YoneticiKullaniciAnahtari = "Kurulum:YoneticiKullanici";
    public const string TurAnahtari = "Kurulum:Tur";
    public const string YoneticiSifreAnahtari = "Kurulum:YoneticiSifre";
    public const string YoneticiAdiAnahtari = "Kurulum:YoneticiAdi";
    public const string YoneticiSoyadiAnahtari = "Kurulum:YoneticiSoyadi";

    /// <summary>
    /// Begins with '@', so it can be appended directly after a user name to give a mail-style
    /// value.
    /// </summary>
    public const string VarsayilanEpostaSonEki = "@yerel.example";
    public const string VarsayilanYoneticiAdi = "Sistem Yöneticisi";
    public const string GeciciYoneticiPersonelKodu = "YON01";
    public const string SabitYoneticiKullaniciAdi = "sysadmin";
    public const string SabitYoneticiSifresi = "<ADMIN_PASSWORD>";
    public const string SabitYoneticiAdi = "Sistem";
    public const string SabitYoneticiSoyadi = "Yöneticisi";
    public const string SubeSabitHesapAdi = "Şube";
    public const string SubeSabitHesapSoyadi = "Müdürü";
    public const string SabitYoneticiPersonelKodu = "SYS01";
    public const string VarsayilanIstasyonAdi = "Mutfak";
    public const string VarsayilanMutfakYazicisiAdi = "Mutfak Yazıcısı";
    public const int VarsayilanYaziciPortu = 9100;
    public const short VarsayilanKarakterGenisligi = 48;
    public const string IlkYoneticiPersonelKodu = "PRS0001";
    public const string VarsayilanSalonKodu = "SLN";
    public const string VarsayilanUrunKoduOneki = "URN";
    public const string KurulumMusteriAdi = "MELLANEX";
    /// <summary>
    /// The escaped double quotes keep the PostgreSQL identifier as auth."Customers"; unquoted, the
    /// name would fold to lower case and no longer match the table.
    /// </summary>
    public const string MusteriTablosu = "auth.\"Customers\"";

    public const string SubeBulunamadi = "Merkez şube henüz oluşmadı";
    /// <summary>
    /// Named placeholders such as {KullaniciAdi} suit message-template logging; passing these texts
    /// to string.Format would throw a FormatException.
    /// </summary>
    public const string YoneticiOlusturuldu = "Kurulum yöneticisi oluşturuldu: {KullaniciAdi}";
    public const string YoneticiOlusturulamadi = "Kurulum yöneticisi oluşturulamadı: {Hata}";
    public const int EnAzKullaniciAdiUzunlugu = 3;
    public const int EnAzSifreUzunlugu = 8;
    /// <summary>
    /// The pattern is anchored at both ends and allows only lowercase ASCII letters, digits, dot,
    /// underscore and hyphen. For example, "ali.k" matches and "Ali" fails, while "ab" matches but
    /// is shorter than the 3-character minimum above.
    /// </summary>
    public const string KullaniciAdiDeseni = "^[a-z0-9._-]+$";
    public const string KullaniciAdiKurali = "Kullanıcı adı yalnızca küçük harf, rakam, nokta, tire ve alt çizgi içerebilir.";
    public const string KurulumModuKapali = "Kurulum tamamlandığı için bu adım kapatıldı. Yönetici hesabıyla giriş yapın.";
    public const string YoneticiZatenVar = "Sistemde zaten bir yönetici hesabı var. Giriş yapıp kuruluma devam edin.";
    public const string YoneticiKaydiBasarisiz = "Yönetici hesabı oluşturulamadı. Kullanıcı adı kullanımda olabilir.";
    public const string SubeHenuzHazirDegil = "Veritabanı kurulumu henüz tamamlanmadı. Birkaç saniye sonra tekrar deneyin.";

    public const string VarsayilanKategoriRengi = "#1768C5";
    public const short VarsayilanKdvOrani = 10;
    public const string VarsayilanKasaHesapKodu = "100.01";
    /// <summary>
    /// The largest code fits in six decimal digits.
    /// </summary>
    public const int EnCokUrunKodu = 999999;
    public const string UrunKoduUretilemedi = "Yeni ürün kodu üretilemedi.";
}
