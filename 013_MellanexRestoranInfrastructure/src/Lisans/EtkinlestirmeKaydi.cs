using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Bu makinede bir anahtarın etkinleştirme durumunu tutan kalıcı kayıt. Kayıt, makine ve kurulum kimliğinden
/// türetilen anahtarla HMAC ile imzalanıp tüm yollara yazılır; okurken imzası geçerli ilk kayıt kullanılır.
/// </summary>
public class EtkinlestirmeKaydi
{
    private readonly IReadOnlyList<string> yollar;
    private readonly Func<string> kurulumKimligi;
    private readonly Func<string> makineKimligi;

    public EtkinlestirmeKaydi(IReadOnlyList<string> yollar, Func<string> kurulumKimligi, Func<string> makineKimligi)
    {
        this.yollar = yollar;
        this.kurulumKimligi = kurulumKimligi;
        this.makineKimligi = makineKimligi;
    }

    /// <summary>Varsayılan yollar ve kimlikle bir kayıt.</summary>
    public static EtkinlestirmeKaydi Varsayilan(KurulumKimligiKaynagi? kimlikKaynagi = null)
    {
        var kimlik = kimlikKaynagi
            ?? new KurulumKimligiKaynagi(new ConfigurationBuilder().Build());
        return new EtkinlestirmeKaydi(
            LisansIptalKaydi.Yollar("lisans-etkinlestirme.key").ToList(),
            kimlik.OkuVeyaUret,
            MakineKimligiKaynagi.Oku);
    }

    /// <summary>Kaydı anahtara ve bu makineye imzalı olarak yazar.</summary>
    public void Yaz(string anahtar, EtkinlestirmeKaydiDurumu durum)
    {
        // Stored as "Durum:HEX". The signature covers both the key and the state, so editing the
        // state text alone makes the signature check fail.
        var icerik = $"{durum}:{Imzala(anahtar, durum)}";
        foreach (var yol in yollar)
        {
            try
            {
                // For a bare file name with no directory part, GetDirectoryName returns an empty
                // string and CreateDirectory throws ArgumentException, which the filter below does
                // not catch.
                var dizin = Path.GetDirectoryName(yol);
                Directory.CreateDirectory(dizin!);
                // The same content is written to every path, so a copy that is lost or unreadable
                // on one path can still be read from another.
                File.WriteAllText(yol, icerik);
            }
            catch (Exception hata) when (hata is IOException or UnauthorizedAccessException)
            {
                // Bu yola yazılamazsa diğer yollarla devam edilir.
            }
        }
    }

    /// <summary>Verilen anahtara bu makinede bağlı kaydı okur; yoksa, okunamıyorsa ya da imzası bozuksa <c>null</c>.</summary>
    public EtkinlestirmeKaydiDurumu? Oku(string anahtar)
    {
        // Paths are tried in order and the first valid copy wins; a corrupt or foreign copy on an
        // earlier path is skipped, not treated as final.
        foreach (var yol in yollar)
        {
            var kayit = Coz(yol, anahtar);
            if (kayit is not null)
            {
                return kayit;
            }
        }

        return null;
    }

    private EtkinlestirmeKaydiDurumu? Coz(string yol, string anahtar)
    {
        if (!File.Exists(yol))
        {
            return null;
        }

        var icerik = LisansAnahtarDosyasi.Oku(yol);
        if (string.IsNullOrWhiteSpace(icerik))
        {
            return null;
        }

        // A signature is hex only, so it holds no ':'; any extra ':' means the record was altered
        // and it is rejected.
        var parcalar = icerik.Split(':');
        if (parcalar.Length != 2 || !Enum.TryParse(parcalar[0], out EtkinlestirmeKaydiDurumu durum))
        {
            return null;
        }

        // A fixed-time comparison keeps the check from revealing how many leading characters
        // matched. A record copied from another machine or installation gets a different key and
        // fails here.
        return CryptographicOperations.FixedTimeEquals(
            Encoding.UTF8.GetBytes(Imzala(anahtar, durum)),
            Encoding.UTF8.GetBytes(parcalar[1]))
            ? durum
            : null;
    }

    /// <summary>Anahtarın özetini ve durumu, makine ve kurulum kimliğinden türetilen anahtarla HMAC-SHA256 ile imzalar.</summary>
    private string Imzala(string anahtar, EtkinlestirmeKaydiDurumu durum)
    {
        // The HMAC key comes from machine and installation identity, so the same license key signs
        // differently on each installation.
        var tohum = Encoding.UTF8.GetBytes($"{makineKimligi()}:{kurulumKimligi()}");
        var mesaj = Encoding.UTF8.GetBytes($"{LisansIptalKaydi.Ozetle(anahtar)}:{durum}");
        return Convert.ToHexString(HMACSHA256.HashData(tohum, mesaj));
    }
}
