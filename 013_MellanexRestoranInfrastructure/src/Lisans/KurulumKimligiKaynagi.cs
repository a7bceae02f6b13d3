/*
 * Returns one installation id per instance, cached under a lock. A non-blank configured value
 * wins, then a stored id file. Only when both are missing is a new id built and written to every
 * candidate file path.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Kurulum kimliği: Kurulum:Kimlik ayarı, yoksa kurulum-kimligi dosyası, o da yoksa makine parçası (16 karakter)
/// ile rastgele bir parçadan üretilip dosyaya yazılır.
/// </summary>
public class KurulumKimligiKaynagi(IConfiguration yapilandirma, ILogger<KurulumKimligiKaynagi>? gunluk = null)
{
    private readonly object kilit = new();
    private string? kimlik;

    public string OkuVeyaUret()
    {
        lock (kilit)
        {
            if (kimlik is not null) return kimlik;
            var ayar = yapilandirma[EtkinlestirmeSabitleri.KurulumKimligiAyari];
            if (!string.IsNullOrWhiteSpace(ayar)) return kimlik = ayar.Trim();
            kimlik = LisansIptalKaydi.Oku(EtkinlestirmeSabitleri.KurulumKimligiDosyaAdi);
            if (kimlik is not null) return kimlik;
            var makine = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(MakineKimligiKaynagi.Oku())));
            // The id is the first MakineParcasiUzunlugu characters of the hex SHA-256 of the
            // machine id, a dash, and a 32-character GUID without dashes.
            kimlik = $"{makine[..EtkinlestirmeSabitleri.MakineParcasiUzunlugu]}-{Guid.NewGuid():N}";
            foreach (var yol in LisansIptalKaydi.Yollar(EtkinlestirmeSabitleri.KurulumKimligiDosyaAdi))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
                    File.WriteAllText(yol, kimlik);
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    // A path that cannot be written is logged and skipped; the new id is returned
                    // even if no write succeeded.
                    gunluk?.LogWarning(EtkinlestirmeSabitleri.KurulumKimligiYazilamadiLog, yol);
                }
            }
            return kimlik;
        }
    }
}
