/*
 * Holds shared printer transfer constants: the TCP connection attempt count, connect and write
 * timeouts, the pause between retries, and the error messages for platform, port, printer and
 * document failures.
 */
namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public static class YazdirmaSabitleri
{
    /// <summary>
    /// Timeouts are in seconds and the retry pause in milliseconds, so 5 maps to
    /// TimeSpan.FromSeconds(5) and 250 to a quarter-second delay.
    /// </summary>
    public const int TcpBaglantiDenemeSayisi = 3;
    public const int TcpBaglantiZamanAsimiSaniye = 5;
    public const int TcpYazmaZamanAsimiSaniye = 5;
    public const int TcpTekrarBeklemeMilisaniye = 250;

    /// <summary>
    /// Messages are Turkish written without diacritics. Each names its transfer channel (Windows
    /// printer, COM or LPT), and the last covers a printer type with no transfer route.
    /// </summary>
    public const string WindowsDisiPlatform = "Windows yazici aktarimi yalnizca Windows uzerinde calisir.";
    public const string ComWindowsDisiPlatform = "COM yazici aktarimi yalnizca Windows uzerinde calisir.";
    public const string ComPortuAcilamadi = "COM portu acilamadi.";
    public const string ComAyariOkunamadi = "COM portu ayarlari okunamadi.";
    public const string ComAyarlanamadi = "COM portu ayarlanamadi.";
    public const string LptWindowsDisiPlatform = "LPT yazici aktarimi yalnizca Windows uzerinde calisir.";
    public const string LptPortuAcilamadi = "LPT portu acilamadi.";
    public const string YaziciAcilamadi = "Windows yazicisi acilamadi.";
    public const string BelgeBaslatilamadi = "Yazici belgesi baslatilamadi.";
    public const string VeriYazilamadi = "Yaziciya veri yazilamadi.";
    public const string AktariciBulunamadi = "Bu yazici tipi icin aktarici tanimli degil.";
}
