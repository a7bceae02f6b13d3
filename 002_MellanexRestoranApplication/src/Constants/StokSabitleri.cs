/*
 * Holds stock movement descriptions, the field names hidden when quantities must not be shown, and
 * the timing and texts for the expiry-date scan and its notifications.
 */
using System;

namespace Mellanex.Restoran.Application.Constants;

public static class StokSabitleri
{
    public const string TalepCikisAciklamasi = "Mutfak stok talebi karşılandı";

    public const string TransferCikisAciklamasi = "Şube transferi ile gönderildi";

    public const string TransferGirisAciklamasi = "Şube transferi ile teslim alındı";

    /// <summary>
    /// {0} is filled by position with string.Format.
    /// </summary>
    public const string SatinAlmaGirisAciklamasi = "Satın alma siparişi {0} ile teslim alındı";

    public const string AciklamaAyraci = " · ";

    public static readonly string[] GizliMiktarAlanlari =
    {
        "mevcutMiktar",
        "oncekiMiktar",
        "sonrakiMiktar",
        "kritikSeviyedeMi",
        "stokDegeri",
        "toplamStokDegeri",
        "girisMiktari",
        "kalanMiktar",
        "partiMiktari",
    };

    /// <summary>
    /// These are static readonly because a TimeSpan cannot be const. If the first wait comes before
    /// the interval, scans run at one minute and then every six hours.
    /// </summary>
    public static readonly TimeSpan SktTaramaAraligi = TimeSpan.FromHours(6);

    public static readonly TimeSpan SktIlkBekleme = TimeSpan.FromMinutes(1);

    public const string TopluSayimAciklamasi = "Toplu sayım";

    public const string SktBildirimBasligi = "Son kullanma tarihi uyarısı";

    /// <summary>
    /// {0} and {1} are positional: string.Format(SktBildirimGovdesi, 2, "Süt") gives "2 partinin
    /// son kullanma tarihi geçti ya da yaklaştı: Süt".
    /// </summary>
    public const string SktBildirimGovdesi = "{0} partinin son kullanma tarihi geçti ya da yaklaştı: {1}";

    public const int SktBildirimPartiSayisi = 3;

    public const string SktSeviyeAnahtari = "seviye";

    public const string SktPartiAnahtari = "partiId";
}
