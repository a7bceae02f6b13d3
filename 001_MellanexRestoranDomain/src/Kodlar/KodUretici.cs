/*
 * Builds codes as prefix, separator and zero-padded number, and turns a requested digit width into
 * a usable one: below 1 it takes a default, above 10 it becomes 10.
 */
namespace Mellanex.Restoran.Domain.Kodlar;

/// <summary>
/// Şablonlu otomatik kod üretimi: önek, ayraç ve sıfırla doldurulmuş sıra numarası.
/// </summary>
public static class KodUretici
{
    public const short EnAzBasamak = 1;
    public const short EnCokBasamak = 10;

    public static string Uret(string onek, string ayrac, short basamak, int deger)
    {
        // A width below 1 still pads to one digit, and a number longer than the width is kept
        // whole: width 2 and value 123 give "123".
        var kodDegeri = deger.ToString().PadLeft(Math.Max(1, (int)basamak), '0');
        return onek + ayrac + kodDegeri;
    }

    public static bool SablonTanimliMi(string onek) => !string.IsNullOrWhiteSpace(onek);

    public static short BasamagiDuzelt(short istenen, short varsayilan)
    {
        if (istenen < EnAzBasamak) return varsayilan;
        return istenen > EnCokBasamak ? EnCokBasamak : istenen;
    }
}
