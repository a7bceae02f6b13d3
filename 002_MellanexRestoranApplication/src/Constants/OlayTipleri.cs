/*
 * Lists event type names as string constants. Blank lines split them into an opening pair, a block
 * named with Teslimat or Kurye, a single TanimDegisti, and one large block for the remaining
 * events. Every value equals its field name and all values are distinct, so event type text maps
 * to exactly one constant.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Being const, the values are inlined into callers at compile time. Renaming a field is harmless,
/// but editing a value changes the text every event of that type carries and breaks matches against
/// text stored or sent earlier.
/// </summary>
public static class OlayTipleri
{
    public const string Nabiz = "Nabiz";
    public const string SurumGuncellendi = "SurumGuncellendi";

    /// <summary>
    /// These eight share the Teslimat or Kurye start, so a prefix check on "Teslimat" alone would
    /// miss the two Kurye entries.
    /// </summary>
    public const string TeslimatOlusturuldu = "TeslimatOlusturuldu";
    public const string TeslimatAtandi = "TeslimatAtandi";
    public const string TeslimatYolaCikti = "TeslimatYolaCikti";
    public const string TeslimatTamamlandi = "TeslimatTamamlandi";
    public const string TeslimatBasarisiz = "TeslimatBasarisiz";
    public const string TeslimatIptalEdildi = "TeslimatIptalEdildi";
    public const string KuryeDurumuDegisti = "KuryeDurumuDegisti";
    public const string KuryeKonumuGuncellendi = "KuryeKonumuGuncellendi";

    /// <summary>
    /// A new value must not repeat an existing one. Event names also exist outside this class, such
    /// as SenkronSabitleri.OlayTipi and PaylasimSabitleri.IstekDegistiOlayi, and neither matches
    /// any value here.
    /// </summary>
    public const string TanimDegisti = "TanimDegisti";

    /// <summary>
    /// All values use ASCII letters only, so no Turkish-specific characters are involved. Case
    /// still matters under ordinal comparison, where "adisyonacildi" differs from AdisyonAcildi.
    /// </summary>
    public const string KasaOturumuAcildi = "KasaOturumuAcildi";
    public const string KasaOturumuKapandi = "KasaOturumuKapandi";
    public const string AdisyonAcildi = "AdisyonAcildi";
    public const string AdisyonGuncellendi = "AdisyonGuncellendi";
    public const string AdisyonKapandi = "AdisyonKapandi";
    public const string AdisyonIptalEdildi = "AdisyonIptalEdildi";
    public const string AdisyonMasasiDegisti = "AdisyonMasasiDegisti";
    public const string AdisyonBirlestirildi = "AdisyonBirlestirildi";
    public const string MasalarBirlestirildi = "MasalarBirlestirildi";
    public const string MasalarAyrildi = "MasalarAyrildi";
    public const string KalemEklendi = "KalemEklendi";
    public const string KalemMiktarDegisti = "KalemMiktarDegisti";
    public const string MutfagaGonderildi = "MutfagaGonderildi";
    public const string KalemIptalEdildi = "KalemIptalEdildi";
    public const string KalemIkramEdildi = "KalemIkramEdildi";
    public const string IadeAlindi = "IadeAlindi";
    public const string CariHareketiOlustu = "CariHareketiOlustu";
    public const string OdemeAlindi = "OdemeAlindi";
    public const string OdemeIptalEdildi = "OdemeIptalEdildi";
    /// <summary>
    /// Several names here look close to others: TeslimEdildi is a separate value from
    /// TeslimatTamamlandi, and KalemIptalEdildi is separate from AdisyonIptalEdildi, so similar
    /// names never stand for each other.
    /// </summary>
    public const string KuyrugaGirdi = "KuyrugaGirdi";
    public const string HazirlanmayaBasladi = "HazirlanmayaBasladi";
    public const string Hazirlandi = "Hazirlandi";
    public const string TeslimEdildi = "TeslimEdildi";
    public const string KuyruktanCikarildi = "KuyruktanCikarildi";
    public const string OncelikDegisti = "OncelikDegisti";
    public const string StokHareketiOlustu = "StokHareketiOlustu";
    public const string KritikStokSeviyesi = "KritikStokSeviyesi";
    public const string StokTalebiOlustu = "StokTalebiOlustu";
    public const string StokTalebiSonuclandi = "StokTalebiSonuclandi";
    public const string StokTransferiGonderildi = "StokTransferiGonderildi";
    public const string StokTransferiSonuclandi = "StokTransferiSonuclandi";
    public const string SatinAlmaGuncellendi = "SatinAlmaGuncellendi";
    public const string SatinAlmaTeslimAlindi = "SatinAlmaTeslimAlindi";
    public const string SayimGuncellendi = "SayimGuncellendi";
    public const string SktUyarisi = "SktUyarisi";
    public const string SayimOnayBekliyor = "SayimOnayBekliyor";
    public const string SayimEksikKalem = "SayimEksikKalem";
    public const string SayimOnaylandi = "SayimOnaylandi";
    public const string PartiKonumuDegisti = "PartiKonumuDegisti";
    public const string PazarYeriSiparisiGeldi = "PazarYeriSiparisiGeldi";
    public const string PazarYeriSiparisiGuncellendi = "PazarYeriSiparisiGuncellendi";
    public const string OturumKapatildi = "OturumKapatildi";
    public const string MasaRezerveEdildi = "MasaRezerveEdildi";
    public const string MasaRezervasyonuKaldirildi = "MasaRezervasyonuKaldirildi";
    public const string BilgiFisiBasildi = "BilgiFisiBasildi";
    /// <summary>
    /// The Qr-prefixed names keep "Qr" in mixed case, like MenuAdlari.QrMenu.
    /// </summary>
    public const string QrSiparisiGeldi = "QrSiparisiGeldi";
    public const string QrSiparisiOnaylandi = "QrSiparisiOnaylandi";
    public const string QrSiparisiReddedildi = "QrSiparisiReddedildi";
    public const string QrGarsonCagrisi = "QrGarsonCagrisi";
    public const string QrHesapIstendi = "QrHesapIstendi";
    public const string GarsonCagrisiKarsilandi = "GarsonCagrisiKarsilandi";
    public const string GelenArama = "GelenArama";
}
