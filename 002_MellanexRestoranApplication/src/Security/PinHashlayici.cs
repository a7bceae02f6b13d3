using System.Security.Cryptography;

namespace Mellanex.Restoran.Application.Security;

/// <summary>
/// PIN'in kendisi asla saklanmaz; yalnızca PBKDF2 türevi ve tuzu veritabanına yazılır.
/// </summary>
public static class PinHashlayici
{
    private const int TuzUzunlugu = 16;
    private const int AnahtarUzunlugu = 32;
    /// <summary>
    /// Dogrula derives with these same constants, so changing the iteration count or key length
    /// makes every stored hash fail to verify.
    /// </summary>
    private const int Tekrar = 100_000;
    private const char Ayrac = '.';

    /// <summary>Girilen PIN'i rastgele tuzla hash'ler; tuz ve hash nokta ile ayrılarak ("tuz.hash") tek bir metin alana sığar.</summary>
    public static string Hashle(string pin)
    {
        byte[] tuz = RandomNumberGenerator.GetBytes(TuzUzunlugu);
        byte[] anahtar = Turet(pin, tuz);
        // Base64 output never contains '.', so the stored text always splits into exactly two
        // parts.
        return Convert.ToBase64String(tuz) + Ayrac + Convert.ToBase64String(anahtar);
    }

    /// <summary>Girilen PIN'in kayıtlı hash ile uyuşup uyuşmadığına bakar; karşılaştırma sabit süreli.</summary>
    public static bool Dogrula(string pin, string hash)
    {
        if (string.IsNullOrWhiteSpace(hash)) return false;
        string[] parcalar = hash.Split(Ayrac);
        // Text with no separator or with more than one is rejected rather than parsed.
        if (parcalar.Length != 2) return false;

        byte[] tuz = Convert.FromBase64String(parcalar[0]);
        byte[] beklenen = Convert.FromBase64String(parcalar[1]);
        byte[] uretilen = Turet(pin, tuz);
        // The comparison takes the same time wherever the bytes differ, so response time reveals
        // nothing about the stored hash.
        return CryptographicOperations.FixedTimeEquals(beklenen, uretilen);
    }

    private static byte[] Turet(string pin, byte[] tuz)
        => Rfc2898DeriveBytes.Pbkdf2(pin, tuz, Tekrar, HashAlgorithmName.SHA256, AnahtarUzunlugu);
}
