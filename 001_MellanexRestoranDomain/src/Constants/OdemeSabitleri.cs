/*
 * Length limits, masking values and IBAN constants for the parameters of payment definitions.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Ödeme tanımlarına ait sabitler.
/// </summary>
public static class OdemeSabitleri
{
    public const int EnFazlaParametreAnahtariUzunlugu = 40;
    public const int EnFazlaParametreDegeriUzunlugu = 512;
    public const string MaskeKarakteri = "•";
    public const int MaskeUzunlugu = 8;
    public const string IbanOneki = "TR";
    /// <summary>
    /// The Turkish IBAN length of 26 includes the two-letter IbanOneki, which leaves 24 characters
    /// after the prefix.
    /// </summary>
    public const int IbanUzunlugu = 26;
    public const string IbanAnahtari = "iban";
}
