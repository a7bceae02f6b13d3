/*
 * Length limits, the list separator and the default unit for supplier records.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Tedarik kayıtlarına ait sabitler.
/// </summary>
public static class TedarikSabitleri
{
    public const int ListeAzamiUzunlugu = 50000;
    public const int KisaMetinAzamiUzunlugu = 150;
    public const int AdresAzamiUzunlugu = 500;
    public const int NotAzamiUzunlugu = 1000;
    /// <summary>
    /// Declared as a char, so it can be passed straight to string.Split(char).
    /// </summary>
    public const char ListeAyiraci = '|';
    public const string VarsayilanBirim = "Adet";
}
