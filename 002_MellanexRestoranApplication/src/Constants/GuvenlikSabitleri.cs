/*
 * Field protection settings: the data-key config path, the prefix that marks protected values, a
 * 32-byte key, nonce and tag sizes, and a field length cap.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class GuvenlikSabitleri
{
    public const string VeriAnahtariYolu = "Guvenlik:VeriAnahtari";

    public const string KorumaOneki = "enc1:";

    public const int AnahtarUzunlugu = 32;
    public const int NonceUzunlugu = 12;
    public const int EtiketUzunlugu = 16;
    public const int KorunmusAlanUzunlugu = 512;
}
