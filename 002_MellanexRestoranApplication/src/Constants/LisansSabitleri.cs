/*
 * Holds the fixed values that license checking works with: where a key is looked for, the shape of
 * a key string, the public key and product code it is checked against, the Turkish reason texts
 * reported when a check fails, the revoke and suspend file names, check timings, and the license
 * modules each device application needs. There are no methods or mutable fields; the static
 * readonly fields are built once, when the type is first used.
 */
using System.Collections.Generic;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

public static class LisansSabitleri
{
    public const string OrtamDegiskeni = "MELLANEX_KEY";

    public const string AnahtarDosyaAdi = "lisans.key";

    public const int AnahtarDosyaAramaDerinligi = 3;

    public const string SunucuKlasorAdi = "sunucu";

    /// <summary>ProgramData kökünün ortam değişkeni.</summary>
    public const string VeriKokuOrtamDegiskeni = "ProgramData";

    public const string VeriKokuKlasorAdi = "MELLANEX";

    public const string KaliciKopyaYazilamadiLog = "Lisans anahtarinin kalici kopyasi yazilamadi: {Yol}";

    public const string UrunKodu = "MELLANEX-RESTORAN";

    public const string LisansGecersizMesaji = "LISANS GECERSIZDIR";

    /// <summary>
    /// Stored as hexadecimal text, so it has to be parsed from hex into bytes before it can be used
    /// as a key.
    /// </summary>
    public const string AcikAnahtarHex =
        "881d03a1c23f01d1e2f1aefb0c4bd16c7a2cf08612b143e591ead583e52ef7d7";

    public const string MagicDegeri = "RBX1";

    /// <summary>
    /// Equals MagicDegeri followed by GrupAyiraci, but it is written out on its own, so changing
    /// either of those leaves this prefix as it is.
    /// </summary>
    public const string KeyOneki = "RBX1-";

    /// <summary>Anahtarda gruplar arası ayıraç.</summary>
    public const string GrupAyiraci = "-";

    /// <summary>
    /// There are 32 symbols, so each one carries 5 bits. I, O, 0 and 1 are left out, which leaves
    /// 24 letters plus the digits 2 to 9.
    /// </summary>
    public const string Base32Alfabesi = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    /// <summary>
    /// Quartz-style six-field cron (seconds, minutes, hours, day of month, month, day of week). It
    /// fires every day at 13:00:00, and '?' leaves the day of week unspecified.
    /// </summary>
    public const string LisansKontrolCron = "0 0 13 * * ?";

    public const string NedenHenuzDogrulanmadi = "Lisans henuz dogrulanmadi";

    public const string NedenKeyBulunamadi = "Lisans keyi bulunamadi";

    public const string NedenFormatHatali = "Lisans formati hatali";

    public const string NedenImzaGecersiz = "Lisans imzasi gecersiz";

    public const string NedenIcerikHatali = "Lisans icerigi hatali";

    public const string NedenSuresiDolmus = "Lisans suresi dolmus";

    public const string NedenModulKapali = "Bu modul lisansa dahil degil";

    public const string NedenCihazSiniriAsildi = "Lisanstaki cihaz sayısı aşıldı";

    public const string NedenKullaniciSiniriAsildi = "Lisanstaki kullanıcı sayısı aşıldı";

    public const string NedenQrMenuKapali = "QR menu lisansa dahil degil";

    public const string NedenSubeSiniriAsildi = "Lisanstaki şube sayısı aşıldı";

    public const string NedenAnahtarYazilamadi = "Lisans anahtarı sunucuya yazılamadı. Servis kullanıcısının yazma yetkisini kontrol edin.";

    public const string NedenIptalEdildi = "Lisans iptal edildi";

    public const string NedenIsletmeBilgisiYok = "İşletme bilgisi olmayan lisans geçersizdir";

    public const string IptalDosyaAdi = "lisans-iptal.key";

    public const string AskiDosyaAdi = "lisans-aski.key";

    public const string AskiKayitAyiraci = "|";

    public const string LisansAskidaMesaji = "Lisansınız askıya alındı";

    public const string NedenAskiyaAlindi = "Lisans askıya alındı";

    public const string SinyalLisansDurumu = "lisans-durumu";

    public const string KayitKlasoruAyari = "Lisans:KayitKlasoru";

    /// <summary>
    /// Static readonly rather than const, because a TimeSpan cannot be a compile-time constant.
    /// </summary>
    public static readonly System.TimeSpan SinyalEnAzAraligi = System.TimeSpan.FromSeconds(5);

    public const string SinyalIslenemediLog = "Lisans sinyali işlenemedi: {Neden}";

    public static readonly string[] DenetlenenYolOnekleri = { "/api", "/odata", "/ws" };

    public static readonly System.TimeSpan AskiDenetimAraligi = System.TimeSpan.FromMinutes(3);

    public const string AskiDenetimiBasarisizLog = "Askıdaki lisans denetlenemedi: {Neden}";

    public const string SunucuIptalMesajParcasi = "iptal";

    public const string NedenAnahtarDegistirilemez = "Geçerli lisans varken anahtarı yalnızca yönetici değiştirebilir.";

    public const string AnahtarYazildiLog = "Lisans anahtarı güncellendi: {Yol}";

    public const string AnahtarYazilamadiLog = "Lisans anahtarı yazılamadı: {Yol}";

    /// <summary>
    /// int.MinValue is the smallest int, so in any ascending ordering this value comes before every
    /// other order number.
    /// </summary>
    public const int ModulKapisiSirasi = int.MinValue;

    public const byte EskiAnahtarSonSurum = 8;

    /// <summary>
    /// 7 &lt;&lt; 5 is 224 (binary 11100000), which is the top three bits of a byte. The shift is
    /// folded at compile time and fits in a byte, so the const assignment compiles without a cast.
    /// </summary>
    public const byte EskiAnahtarAcikModulMaskesi = 7 << 5;

    public const string UygulamaLisansiYok = "Bu uygulama işletmenizin lisansında bulunmuyor.";

    public static readonly CihazUygulamasi[] EskiAnahtardaKapisizUygulamalar =
        { CihazUygulamasi.Clamp64 };

    /// <summary>
    /// Each listed application maps to a one-element array. Pos, Clamp64 and KuryeMobil share
    /// Finans, and GarsonMobil and Kds share Restoran. An application missing from the map makes
    /// the indexer throw KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public static readonly IReadOnlyDictionary<CihazUygulamasi, LisansModulu[]> UygulamaModulleri =
        new Dictionary<CihazUygulamasi, LisansModulu[]>
        {
            [CihazUygulamasi.Pos] = new[] { LisansModulu.Finans },
            [CihazUygulamasi.Clamp64] = new[] { LisansModulu.Finans },
            [CihazUygulamasi.KuryeMobil] = new[] { LisansModulu.Finans },
            [CihazUygulamasi.GarsonMobil] = new[] { LisansModulu.Restoran },
            [CihazUygulamasi.HizliSatis] = new[] { LisansModulu.HizliSatis },
            [CihazUygulamasi.Kds] = new[] { LisansModulu.Restoran },
            [CihazUygulamasi.QrMenu] = new[] { LisansModulu.QrMenu },
        };
}
