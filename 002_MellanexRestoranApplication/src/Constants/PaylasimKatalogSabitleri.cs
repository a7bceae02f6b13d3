/*
 * Describes how shareable tables are presented and related. It gives display names and groups for
 * the table picker, the tables that start switched off, the parent links between tables, the extra
 * column links, and the column rules: system columns, code columns, required columns and display
 * labels. The column sets and the label map use ordinal comparison, so lookups are case-sensitive
 * and culture-blind; "ad" does not match "Ad". Tables with no entry in TabloGruplari, such as
 * Kategoriler and Urunler, get no group from that map.
 */
using System.Collections.Generic;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

public static class PaylasimKatalogSabitleri
{
    public const string GrupMenu = "Menü";

    public const string GrupMekan = "Mekân";

    public const string GrupTanimlar = "Tanımlar";

    /// <summary>Kullanici seceneklerinde gosterilen tablo adlari.</summary>
    public static readonly IReadOnlyDictionary<PaylasimTablosu, string> TabloAdlari =
        new Dictionary<PaylasimTablosu, string>
        {
            [PaylasimTablosu.Kategoriler] = "Ürün kategorileri",
            [PaylasimTablosu.Urunler] = "Ürünler",
            [PaylasimTablosu.SecenekGruplari] = "Seçenek grupları",
            [PaylasimTablosu.Secenekler] = "Seçenekler",
            [PaylasimTablosu.Receteler] = "Reçeteler",
            [PaylasimTablosu.StokKalemleri] = "Reçete stok kalemleri",
            [PaylasimTablosu.KomboBilesenleri] = "Menü (kombo) içerikleri",
            [PaylasimTablosu.Salonlar] = "Salonlar",
            [PaylasimTablosu.Masalar] = "Masalar",
            [PaylasimTablosu.KdsIstasyonlari] = "KDS istasyonları",
            [PaylasimTablosu.OlcuBirimleri] = "Ölçü birimleri",
            [PaylasimTablosu.Tedarikciler] = "Tedarikçiler",
            [PaylasimTablosu.OdemeTipleri] = "Ödeme tipleri",
            [PaylasimTablosu.GiderTurleri] = "Gider türleri",
            [PaylasimTablosu.CariGruplari] = "Cari grupları",
            [PaylasimTablosu.SecenekSablonlari] = "Seçenek şablonları",
        };

    /// <summary>Kullanici seceneklerinde gruplama icin kullanilir.</summary>
    public static readonly IReadOnlyDictionary<PaylasimTablosu, string> TabloGruplari =
        new Dictionary<PaylasimTablosu, string>
        {
            [PaylasimTablosu.Salonlar] = GrupMekan,
            [PaylasimTablosu.Masalar] = GrupMekan,
            [PaylasimTablosu.KdsIstasyonlari] = GrupMekan,
            [PaylasimTablosu.OlcuBirimleri] = GrupTanimlar,
            [PaylasimTablosu.Tedarikciler] = GrupTanimlar,
            [PaylasimTablosu.OdemeTipleri] = GrupTanimlar,
            [PaylasimTablosu.GiderTurleri] = GrupTanimlar,
            [PaylasimTablosu.CariGruplari] = GrupTanimlar,
            [PaylasimTablosu.SecenekSablonlari] = GrupTanimlar,
        };

    /// <summary>
    /// Seven tables start deselected: KdsIstasyonlari plus all six tables of the Tanımlar group.
    /// Salonlar and Masalar are in the Mekân group but are not in this set, so they start switched
    /// on.
    /// </summary>
    public static readonly IReadOnlySet<PaylasimTablosu> VarsayilanKapaliTablolar =
        new HashSet<PaylasimTablosu>
        {
            PaylasimTablosu.KdsIstasyonlari,
            PaylasimTablosu.OlcuBirimleri,
            PaylasimTablosu.Tedarikciler,
            PaylasimTablosu.OdemeTipleri,
            PaylasimTablosu.GiderTurleri,
            PaylasimTablosu.CariGruplari,
            PaylasimTablosu.SecenekSablonlari,
        };

    /// <summary>
    /// These are column-level links kept apart from UstTablolar, where the parent of Urunler is
    /// Kategoriler. Urunler rows point through KdsIstasyonId and SecenekSablonId to two tables that
    /// both start off in VarsayilanKapaliTablolar. Both column names are also members of
    /// SistemSutunlari.
    /// </summary>
    public static readonly IReadOnlyList<(
        PaylasimTablosu Alt,
        string Kolon,
        PaylasimTablosu Ust
    )> Baglar = new[]
    {
        (PaylasimTablosu.Urunler, "KdsIstasyonId", PaylasimTablosu.KdsIstasyonlari),
        (PaylasimTablosu.Urunler, "SecenekSablonId", PaylasimTablosu.SecenekSablonlari),
    };

    /// <summary>
    /// Each child table maps to exactly one parent, because a dictionary key is unique. This gives
    /// chains such as Secenekler → SecenekGruplari → Urunler → Kategoriler and StokKalemleri →
    /// Receteler → Urunler → Kategoriler. Kategoriler and Salonlar have no entry, so they are
    /// roots, and Masalar hangs under Salonlar.
    /// </summary>
    public static readonly IReadOnlyDictionary<
        PaylasimTablosu,
        PaylasimTablosu
    > UstTablolar = new Dictionary<PaylasimTablosu, PaylasimTablosu>
    {
        [PaylasimTablosu.Urunler] = PaylasimTablosu.Kategoriler,
        [PaylasimTablosu.SecenekGruplari] = PaylasimTablosu.Urunler,
        [PaylasimTablosu.Secenekler] = PaylasimTablosu.SecenekGruplari,
        [PaylasimTablosu.Receteler] = PaylasimTablosu.Urunler,
        [PaylasimTablosu.StokKalemleri] = PaylasimTablosu.Receteler,
        [PaylasimTablosu.KomboBilesenleri] = PaylasimTablosu.Urunler,
        [PaylasimTablosu.Masalar] = PaylasimTablosu.Salonlar,
    };

    /// <summary>
    /// Names match only in exactly this casing, so "id" or "subeid" are not members. Besides Id and
    /// the Row* audit columns, the set holds several columns ending in Id, the Rezerve* columns and
    /// a few others. None of these names has a label in SutunEtiketleri.
    /// </summary>
    public static readonly IReadOnlySet<string> SistemSutunlari = new HashSet<string>(
        System.StringComparer.Ordinal
    )
    {
        "Id",
        "RowCreatedDate",
        "RowUpdatedDate",
        "RowIsActive",
        "RowIsDeleted",
        "SubeId",
        "DepoId",
        "TedarikciId",
        "KdsIstasyonId",
        "SecenekSablonId",
        "Versiyon",
        "MevcutMiktar",
        "RezerveMi",
        "RezerveNotu",
        "RezerveSaati",
        "RezerveBosDakika",
        "RezerveMusteri",
        "YaziciId",
        "CariId",
        "AcilisBakiyesi",
        "EntegrasyonluMu",
        "Saglayici",
    };

    /// <summary>
    /// An ordinal, case-sensitive set. Every member also has a label in SutunEtiketleri; for
    /// example, MasaNo is shown as "Masa adı" and SonrakiKodDegeri as "Kod sayacı".
    /// </summary>
    public static readonly IReadOnlySet<string> KodDegerleri = new HashSet<string>(
        System.StringComparer.Ordinal
    )
    {
        "UrunKodu",
        "Kod",
        "MasaNo",
        "SonrakiKodDegeri",
    };

    /// <summary>
    /// Six column names, each with a label in SutunEtiketleri. Icerik is shown as "Seçenekler"
    /// rather than under its own name.
    /// </summary>
    public static readonly IReadOnlySet<string> ZorunluSutunlar = new HashSet<string>(
        System.StringComparer.Ordinal
    )
    {
        "Ad",
        "Numara",
        "Miktar",
        "Adet",
        "Tur",
        "Icerik",
    };

    /// <summary>
    /// Maps a column name to its Turkish display label with an ordinal comparer, so a lookup must
    /// use exactly this casing. Most labels differ from their key only by spacing and Turkish
    /// letters, but some rename the column: MasaNo → "Masa adı", Numara → "Masa numarası", Icerik →
    /// "Seçenekler". A name without an entry makes the indexer throw, while TryGetValue returns
    /// false.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> SutunEtiketleri =
        new Dictionary<string, string>(System.StringComparer.Ordinal)
        {
            ["Ad"] = "Ad",
            ["Aciklama"] = "Açıklama",
            ["Foto"] = "Fotoğraf",
            ["FotoSadeceQrMenude"] = "Fotoğraf yalnız QR menüde",
            ["Fiyat"] = "Fiyat",
            ["KdvOrani"] = "KDV oranı",
            ["HazirlikSuresiDk"] = "Hazırlık süresi (dk)",
            ["Sira"] = "Sıra",
            ["RenkKodu"] = "Renk",
            ["MutfaktaGosterilsin"] = "Mutfakta gösterilsin",
            ["Barkod"] = "Barkod",
            ["SatisBirimi"] = "Satış birimi",
            ["TartiPlu"] = "Tartı PLU",
            ["Alerjenler"] = "Alerjenler",
            ["Kalori"] = "Kalori",
            ["StokTakipli"] = "Stok takipli",
            ["Modul"] = "Modül",
            ["KomboMu"] = "Menü (kombo)",
            ["MenuOnerisiGoster"] = "Menü önerisi göster",
            ["KodOneki"] = "Kod öneki (şablon)",
            ["KodAyraci"] = "Kod ayracı (şablon)",
            ["KodBasamak"] = "Kod basamağı (şablon)",
            ["SonrakiKodDegeri"] = "Kod sayacı",
            ["UrunKodu"] = "Ürün kodu",
            ["Kod"] = "Kod",
            ["MasaNo"] = "Masa adı",
            ["Numara"] = "Masa numarası",
            ["Kapasite"] = "Kapasite",
            ["Zorunlu"] = "Zorunlu",
            ["CokluSecim"] = "Çoklu seçim",
            ["EnAzSecim"] = "En az seçim",
            ["EnCokSecim"] = "En çok seçim",
            ["EkFiyat"] = "Ek fiyat",
            ["Miktar"] = "Miktar",
            ["Birim"] = "Birim",
            ["KritikSeviye"] = "Kritik seviye",
            ["SonAlisFiyati"] = "Son alış fiyatı",
            ["PaketIciAdet"] = "Paket içi adet",
            ["Adet"] = "Adet",
            ["EkranVarMi"] = "KDS ekranı var",
            ["Kisaltma"] = "Kısaltma",
            ["Telefon"] = "Telefon",
            ["VergiNo"] = "Vergi numarası",
            ["VergiDairesi"] = "Vergi dairesi",
            ["YetkiliKisi"] = "Yetkili kişi",
            ["Eposta"] = "E-posta",
            ["Adres"] = "Adres",
            ["Iban"] = "IBAN",
            ["VadeGunu"] = "Vade günü",
            ["Notlar"] = "Notlar",
            ["TedarikListesi"] = "Tedarik listesi",
            ["NakitMi"] = "Nakit",
            ["KasayaGirer"] = "Kasaya girer",
            ["CariMi"] = "Cari hesaba yazılır",
            ["Tur"] = "Tür",
            ["OkcyeGonderilsinMi"] = "ÖKC'ye gönderilsin",
            ["ParaCekmecesiAcilsin"] = "Para çekmecesi açılsın",
            ["HesapKodu"] = "Muhasebe hesap kodu",
            ["Icerik"] = "Seçenekler",
        };
}
