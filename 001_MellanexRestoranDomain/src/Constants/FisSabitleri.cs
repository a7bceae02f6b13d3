/*
 * Holds the fixed widths, labels, headings and date format used for receipt printing. They are
 * compile-time constants, so their values are copied into every assembly that uses them, and
 * changing one needs those callers to be rebuilt.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Fiş yazdırmada kullanılan sabitler ve etiketler.
/// </summary>
public static class FisSabitleri
{
    /// <summary>
    /// Both paper widths are short, unlike the int column widths below, so they can be assigned to
    /// short fields without a cast.
    /// </summary>
    public const short DarKagitGenisligi = 32;
    public const short GenisKagitGenisligi = 48;
    public const int TutarSutunGenisligi = 10;
    public const int MiktarSutunGenisligi = 8;
    public const string MaliDegerYok = "MALI DEGERI YOKTUR";
    public const string KurumsalAltBilgi = "Mellanex Sektörel Yazılım Çözümleri | mellanex.example";
    public const string AdisyonFisiBasligi = "ADISYON FISI";
    public const string OdemeFisiBasligi = "SATIS FISI";
    /// <summary>
    /// Unlike most labels here, this heading, DenemeMetni and KurumsalAltBilgi contain Turkish
    /// letters; the others are spelled with ASCII letters only.
    /// </summary>
    public const string DenemeFisiBasligi = "DENEME FİŞİ";
    public const string DenemeMetni = "Türkçe karakter testi: çğıöşü ÇĞİÖŞÜ";
    public const string AraToplamEtiketi = "Ara Toplam";
    /// <summary>
    /// IndirimEtiketi and GunSonuIndirim hold the same text, as do KdvEtiketi and GunSonuKdv. They
    /// are still separate constants, so editing one leaves the other unchanged.
    /// </summary>
    public const string IndirimEtiketi = "Indirim";
    public const string KdvEtiketi = "KDV";
    public const string GenelToplamEtiketi = "TOPLAM";
    public const string OdemelerBasligi = "ODEMELER";
    public const string ParaUstuEtiketi = "Para Ustu";
    public const string IkramEtiketi = "IKRAM";
    public const string IadeFisiBasligi = "IADE FISI";
    public const string MutfakFisiBasligi = "MUTFAK FISI";
    public const string GunSonuFisiBasligi = "GUN SONU RAPORU";
    public const string GunSonuAcilis = "Acilis";
    public const string GunSonuKapanis = "Kapanis";
    public const string GunSonuAcanPersonel = "Acan";
    public const string GunSonuKapatanPersonel = "Kapatan";
    public const string GunSonuAdisyonSayisi = "Adisyon";
    public const string GunSonuIptalAdisyon = "Iptal adisyon";
    /// <summary>
    /// Differs from AraToplamEtiketi only in the case of the second word ("toplam" against
    /// "Toplam").
    /// </summary>
    public const string GunSonuAraToplam = "Ara toplam";
    public const string GunSonuIndirim = "Indirim";
    public const string GunSonuIkram = "Ikram";
    public const string GunSonuKdv = "KDV";
    public const string GunSonuCiro = "NET CIRO";
    public const string GunSonuAcilisTutari = "Acilis tutari";
    public const string GunSonuNakit = "Nakit";
    public const string GunSonuNakitDisi = "Nakit disi";
    public const string GunSonuCari = "Cari hesap";
    public const string GunSonuCariTahsilat = "Cari tahsilat (nakit)";
    public const string GunSonuKasayaGirmeyen = "Kasaya girmeyen";
    public const string GunSonuBeklenenKasa = "Beklenen kasa";
    public const string GunSonuSayilanKasa = "Sayilan kasa";
    public const string GunSonuKasaFarki = "Kasa farki";
    public const string MutfakNotEtiketi = "Not";
    public const string IadeEtiketi = "IADE";
    public const string FisBarkodOneki = "F";
    public const int BarkodYuksekligi = 60;
    public const int EnFazlaBarkodUzunlugu = 20;
    /// <summary>
    /// A .NET custom format string. Two-digit day and month, four-digit year, a space, then 24-hour
    /// hour and minute always give 10 + 1 + 5 = 16 characters.
    /// </summary>
    public const string TarihBicimi = "dd.MM.yyyy HH:mm";
}
