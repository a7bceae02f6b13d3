/*
 * Holds the shared constants of the license key format: product code, public key, magic and prefix
 * text, key alphabet, module bit flags and masks, device type codes, tier values, size limits and
 * failure reason messages.
 */
namespace Mellanex.Lisans.Cekirdek
{
/// <summary>Lisans anahtarı sabitleri.</summary>
public static class LisansAnahtarSabitleri
{
    public const string UrunKodu = "MELLANEX-RESTORAN";
    public const string AcikAnahtarHex = "881d03a1c23f01d1e2f1aefb0c4bd16c7a2cf08612b143e591ead583e52ef7d7";
    public const string MagicDegeri = "RBX1";
    /// <summary>
    /// Equals MagicDegeri followed by GrupAyiraci, so these three must be changed together.
    /// </summary>
    public const string KeyOneki = "RBX1-";
    public const string GrupAyiraci = "-";
    public const string Base32Alfabesi = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    /// <summary>
    /// Each module flag is a single bit of one byte; with 0x20, 0x40 and 0x80 below, all eight bits
    /// are taken.
    /// </summary>
    public const byte ModulRestoranBiti = 0x01;
    public const byte ModulHizliSatisBiti = 0x02;
    public const byte ModulQrMenuBiti = 0x04;
    public const byte ModulBossBiti = 0x08;
    public const byte ModulKuryeBiti = 0x10;

    public const int EnCokSlugUzunlugu = 24;
    public const int EnCokIsletmeNoUzunlugu = 16;
    public const string IsletmeNoOneki = "RB";
    public const int IsletmeNoRastgeleUzunlugu = 8;

    public const int EnCokSubeSayisi = 32;

    public const byte CihazTuruYonetim = 1;
    public const byte CihazTuruPos = 2;
    public const byte CihazTuruHizliSatis = 3;
    public const byte CihazTuruKds = 4;
    public const byte CihazTuruStok = 5;
    public const byte CihazTuruGarson = 6;
    public const int EnCokCihazTuruSayisi = 16;

    public const byte ModulMuhasebeBiti = 0x20;
    public const byte ModulFinansBiti = 0x40;
    public const byte ModulStokBiti = 0x80;
    /// <summary>
    /// Written as literals: 0x01|0x02|0x20|0x40|0x80 is 0xE3 (restaurant, quick sale, accounting,
    /// finance, stock); editing a bit constant above does not update these masks.
    /// </summary>
    public const byte MasaustuModulMaskesi = 0x01 | 0x02 | 0x20 | 0x40 | 0x80;
    public const byte SatisModulMaskesi = 0x01 | 0x02;

    public const byte SeviyeTemel = 1;
    public const byte SeviyeStandart = 2;
    public const byte SeviyePro = 3;

    public const int EnCokModulSeviyesi = 8;
    public const int EnCokOzellikModulu = 8;
    public const int EnCokOzellikBayti = 32;

    public const string NedenKeyBulunamadi = "Lisans keyi bulunamadi";
    public const string NedenFormatHatali = "Lisans formati hatali";
    public const string NedenImzaGecersiz = "Lisans imzasi gecersiz";
    public const string NedenIcerikHatali = "Lisans icerigi hatali";
    public const string NedenSuresiDolmus = "Lisans suresi dolmus";
}
}
