/*
 * Field lengths, a fixed lot number for count surpluses, and expiry warning days for stock
 * tracking.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Stok takibine ait sabitler.
/// </summary>
public static class StokTakipSabitleri
{
    public const int BarkodUzunlugu = 64;
    public const int PartiNoUzunlugu = 64;
    public const string SayimFazlasiPartiNo = "SAYIM";
    public const int VarsayilanSktUyariGunu = 7;
    /// <summary>
    /// The critical window of 2 days falls inside the default warning window of 7 days.
    /// </summary>
    public const int KritikSktGunu = 2;
    public const int RafKoduUzunlugu = 32;
}
