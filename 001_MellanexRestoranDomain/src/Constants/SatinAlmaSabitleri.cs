namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Satın alma modülüne ait sabitler.
/// </summary>
public static class SatinAlmaSabitleri
{
    /// <summary>
    /// The prefix, date format and sequence width add up to 2 + 6 + 3 = 11 characters, which fits
    /// within the 32-character limit.
    /// </summary>
    public const int SiparisNoUzunlugu = 32;
    public const int AciklamaUzunlugu = 500;
    public const string SiparisNoOneki = "SA";
    public const string SiparisNoTarihBicimi = "yyMMdd";
    public const int SiparisNoSiraHanesi = 3;
    public const int TutarOndalik = 2;
    public const int AnalizVarsayilanGun = 30;
    public const int AnalizHareketSiniri = 300;

    /// <summary>
    /// Sipariş miktarının üzerinde kabul edilen teslim oranı.
    /// </summary>
    public const decimal FazlaTeslimToleransi = 0.10m;
}
