/*
 * Defaults and valid ranges for printer connections over TCP, COM and LPT, plus limits on name and
 * address lengths.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Yazıcı bağlantı ayarlarına ait sabitler.
/// </summary>
public static class YaziciSabitleri
{
    public const int VarsayilanTcpPortu = 9100;
    /// <summary>
    /// 9600 is a member of ComBaudHizlari, so the default COM speed passes a membership check
    /// against that set.
    /// </summary>
    public const int VarsayilanComBaudHizi = 9600;
    /// <summary>
    /// The range 1 to 65535 is every TCP port number except 0; the default of 9100 falls within it.
    /// </summary>
    public const int EnKucukTcpPortu = 1;
    public const int EnBuyukTcpPortu = 65535;
    public const int AdUzunluk = 50;
    public const int AdresUzunlugu = 150;
    public const int AltSatirUzunluk = 200;
    /// <summary>
    /// Has the same value, 48, as FisSabitleri.GenisKagitGenisligi, but the two are separate
    /// constants.
    /// </summary>
    public const short GenisSutunSayisi = 48;
    public const string ComOneki = "COM";
    public const string LptOneki = "LPT";
    public const int EnKucukLptSirasi = 1;
    public const int EnBuyukLptSirasi = 9;

    /// <summary>
    /// Desteklenen COM baud hızları.
    /// </summary>
    public static readonly IReadOnlySet<int> ComBaudHizlari = new HashSet<int>
    {
        1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200
    };
}
