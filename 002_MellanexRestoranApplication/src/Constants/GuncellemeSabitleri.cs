/*
 * Settings and user-facing texts for the self-update flow. They cover the root-folder environment
 * variable and its Windows default, plus the update folder, package and script file names. Also
 * here are the PowerShell launch arguments, download and install-watch time limits, the install
 * log name, error messages and step labels.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class GuncellemeSabitleri
{
    /// <summary>Kurulum betiğinin yazdığı kök klasör değişkeninin adı.</summary>
    public const string KokKlasorDegiskeni = "MELLANEX_KOK";

    public const string KurulumuBaslatAyari = "Guncelleme:KurulumuBaslat";
    public const string KurulumAtlandi = "Paket hazır; kurulum başlatma kapalı oldugu için çalıştırılmadı.";
    public const string VarsayilanKokKlasor = @"C:\ProgramData\MELLANEX";
    public const string GuncellemeKlasoru = "guncelleme";
    public const string PaketDosyaAdi = "paket.zip";
    public const string KurulumBetigi = "sunucu-kur.ps1";
    public const string PowerShellDosyasi = "powershell.exe";
    /// <summary>
    /// Ends with -File, so the script path must be appended after a space as the next argument.
    /// </summary>
    public const string BetikArgumanlari = "-NoProfile -ExecutionPolicy Bypass -File";
    /// <summary>
    /// Both limits are in minutes: 20 for the download and 10 for watching the install.
    /// </summary>
    public const int IndirmeZamanAsimiDakika = 20;
    public const int KurulumIzlemeDakikasi = 10;
    /// <summary>
    /// KurulumBasarisiz and KurulumYanitVermedi name kurulum.log literally, so renaming this file
    /// means changing those texts too.
    /// </summary>
    public const string KurulumGunlukDosyasi = "kurulum.log";

    public const string GuncellemeZatenSuruyor = "Güncelleme zaten sürüyor.";
    public const string GuncellemeYok = "Yüklenecek yeni sürüm bulunamadı.";
    public const string UcretliYukseltmeOtomatikDegil =
        "Bu bir ücretli sürüm yükseltmesidir ve kendiliğinden kurulmaz. Yükseltme için bayinizle görüşün.";
    public const string PaketIndirilemedi = "Güncelleme paketi indirilemedi.";
    public const string PaketDogrulanamadi = "Güncelleme paketinin bütünlük doğrulaması başarısız oldu.";
    public const string KurulumBetigiYok = "Güncelleme paketinde kurulum betiği bulunamadı.";
    public const string KurulumBaslatilamadi = "Kurulum başlatılamadı.";
    /// <summary>
    /// {0} is filled with the installer's exit code through string.Format.
    /// </summary>
    public const string KurulumBasarisiz = "Kurulum tamamlanamadı (çıkış kodu {0}). Ayrıntı için güncelleme klasöründeki kurulum.log dosyasına bakın.";
    public const string KurulumYanitVermedi = "Kurulum beklenen sürede tamamlanmadı. Güncelleme klasöründeki kurulum.log dosyasını inceleyin.";
    public const string YalnizWindows = "Otomatik güncelleme yalnızca Windows kurulumlarında çalışır.";

    public const string KurulumBaslatildi =
        "Güncelleme kuruluyor. Sunucu birkaç dakika içinde yeniden başlayacak, ekranlar kendiliğinden bağlanır.";

    /// <summary>
    /// Step labels, declared in the order download, verify, unpack, run.
    /// </summary>
    public const string PaketIndiriliyor = "Güncelleme paketi indiriliyor";
    public const string PaketDogrulaniyor = "Paket bütünlüğü doğrulanıyor";
    public const string PaketAciliyor = "Paket açılıyor";
    public const string KurulumCalisiyor = "Kurulum çalışıyor";
}
