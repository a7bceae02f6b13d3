/*
 * Aggregate type names for audit records; every value is produced with nameof, so each equals its
 * constant's name.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>Bir denetim kaydının toplulukta oturduğu mantıksal varlık (agrega) kimliklerinin yegane
/// tanım noktası.</summary>
public static class AgregaTipleri
{
    /// <summary>
    /// Because the values come from nameof, renaming a constant also changes the text it yields.
    /// Anything already saved under the old text then no longer compares equal to the new value.
    /// </summary>
    public const string KasaOturum = nameof(KasaOturum);
    public const string Adisyon = nameof(Adisyon);
    public const string AdisyonKalem = nameof(AdisyonKalem);
    public const string Odeme = nameof(Odeme);
    public const string KdsKuyruk = nameof(KdsKuyruk);
    public const string StokKalem = nameof(StokKalem);
    public const string StokTalebi = nameof(StokTalebi);
    public const string StokTransfer = nameof(StokTransfer);
    public const string SatinAlmaSiparisi = nameof(SatinAlmaSiparisi);
    public const string StokSayimi = nameof(StokSayimi);
    public const string StokParti = nameof(StokParti);
    public const string PazarYeriSiparis = nameof(PazarYeriSiparis);
    public const string Yazici = nameof(Yazici);
    public const string CariHareket = nameof(CariHareket);
    public const string PersonelOturum = nameof(PersonelOturum);
    public const string QrSiparis = nameof(QrSiparis);
    public const string Masa = nameof(Masa);
    public const string Teslimat = nameof(Teslimat);
    public const string Kurye = nameof(Kurye);
    public const string Arama = nameof(Arama);
}
