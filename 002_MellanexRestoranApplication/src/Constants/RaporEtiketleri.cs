/*
 * Holds fixed report labels, including two for payment grouping.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class RaporEtiketleri
{
    public const string Tanimsiz = "Tanımsız";
    public const string Nakit = "Nakit";
    public const string NakitDisi = "Nakit dışı";
}
