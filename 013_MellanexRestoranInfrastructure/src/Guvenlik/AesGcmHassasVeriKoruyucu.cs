/*
 * Encrypts sensitive strings with AES-GCM before storage and decrypts them on read, using a
 * 32-byte key from Guvenlik:VeriAnahtari. Koru builds the prefixed base64 packet, Coz reverses it
 * through PaketiAyikla, and KorunmusMu judges by the prefix alone which values count as encrypted.
 * The key is parsed on first use through a Lazy, so a missing or malformed key surfaces at the
 * first Koru or Coz, not at construction.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Application.Abstractions.Guvenlik;

namespace Mellanex.Restoran.Infrastructure.Guvenlik;

// Veritabanına yazılacak hassas metni AES-256-GCM ile korur. Şifreli değer öneki taşır; önek
// olmayan değer korunmamıştır ve olduğu gibi döner.
// Paket biçimi: [12 bayt nonce][16 bayt etiket][şifreli metin].
public class AesGcmHassasVeriKoruyucu : IHassasVeriKoruyucu
{
    private const string Onek = "enc1:";
    private const int NonceUzunlugu = 12;
    private const int EtiketUzunlugu = 16;

    /// <summary>
    /// Lazy&lt;T&gt; in its default mode caches an exception thrown by AnahtariCoz, so after a
    /// failed parse every later call rethrows it for this instance.
    /// </summary>
    private readonly Lazy<byte[]> _anahtar;

    public AesGcmHassasVeriKoruyucu(IConfiguration configuration)
    {
        _anahtar = new(() => AnahtariCoz(configuration["Guvenlik:VeriAnahtari"]));
    }

    public bool KorunmusMu(string? saklananDeger)
        => saklananDeger != null && saklananDeger.StartsWith(Onek, StringComparison.Ordinal);

    public string? Koru(string? acikDeger)
    {
        if (string.IsNullOrWhiteSpace(acikDeger))
        {
            return null;
        }

        // An already prefixed value comes back unchanged, so calling Koru twice does not encrypt
        // twice.
        if (KorunmusMu(acikDeger))
        {
            return acikDeger;
        }

        var aciklar = Encoding.UTF8.GetBytes(acikDeger);
        var sifreliMetin = new byte[aciklar.Length];
        var etiket = new byte[EtiketUzunlugu];
        // A fresh random nonce per call makes the same text encrypt to a different stored value
        // each time.
        var nonce = RandomNumberGenerator.GetBytes(NonceUzunlugu);

        using var aesGcm = new AesGcm(_anahtar.Value, EtiketUzunlugu);
        aesGcm.Encrypt(nonce, aciklar, sifreliMetin, etiket);

        // Example: "ab" is 2 UTF-8 bytes, so the packet is 12 + 16 + 2 = 30 bytes, which base64
        // turns into 40 characters after the prefix.
        var paket = new byte[NonceUzunlugu + EtiketUzunlugu + sifreliMetin.Length];
        nonce.CopyTo(paket, 0);
        etiket.CopyTo(paket, NonceUzunlugu);
        sifreliMetin.CopyTo(paket, NonceUzunlugu + EtiketUzunlugu);

        return Onek + Convert.ToBase64String(paket);
    }

    public string? Coz(string? saklananDeger)
    {
        // Null, blank or unprefixed values pass through, so plain text stored without the prefix
        // still reads back.
        if (string.IsNullOrWhiteSpace(saklananDeger) || !KorunmusMu(saklananDeger))
        {
            return saklananDeger;
        }

        var paket = PaketiAyikla(saklananDeger);
        var nonce = paket.AsSpan(0, NonceUzunlugu);
        var etiket = paket.AsSpan(NonceUzunlugu, EtiketUzunlugu);
        var sifreliMetin = paket.AsSpan(NonceUzunlugu + EtiketUzunlugu);
        var aciklar = new byte[sifreliMetin.Length];

        try
        {
            using var aesGcm = new AesGcm(_anahtar.Value, EtiketUzunlugu);
            // Decrypt verifies the tag; a different key or altered bytes fail here and are
            // rethrown as InvalidOperationException with the cause attached.
            aesGcm.Decrypt(nonce, sifreliMetin, etiket, aciklar);
        }
        catch (CryptographicException ex)
        {
            throw new InvalidOperationException(
                "Hassas veri çözülemedi. Şifreleme anahtarı değişmiş olabilir.",
                ex);
        }

        return Encoding.UTF8.GetString(aciklar);
    }

    private static byte[] PaketiAyikla(string saklananDeger)
    {
        var paket = Convert.FromBase64String(saklananDeger[Onek.Length..]);
        // A packet of 28 bytes or fewer holds no ciphertext; Koru never writes one, because it
        // returns null for blank input.
        if (paket.Length <= NonceUzunlugu + EtiketUzunlugu)
        {
            throw new InvalidOperationException(
                "Hassas veri çözülemedi. Şifreleme anahtarı değişmiş olabilir.");
        }

        return paket;
    }

    private static byte[] AnahtariCoz(string? yapilandirmaDegeri)
    {
        if (string.IsNullOrWhiteSpace(yapilandirmaDegeri))
        {
            throw new InvalidOperationException(
                "Hassas veri şifreleme anahtarı tanımlı değil. Güvenlik:VeriAnahtari ayarlanmalıdır.");
        }

        Span<byte> tampon = stackalloc byte[32];
        // Decoding into a 32-byte buffer fails when the value decodes to more than 32 bytes, and
        // the written count rejects shorter ones, so only exactly 32 bytes pass.
        var uzunluk = Convert.TryFromBase64String(yapilandirmaDegeri, tampon, out var yazilan);
        if (!uzunluk || yazilan != 32)
        {
            throw new InvalidOperationException(
                "Hassas veri şifreleme anahtarı geçersiz. 32 baytlık base64 değer bekleniyor.");
        }

        return Convert.FromBase64String(yapilandirmaDegeri);
    }
}
