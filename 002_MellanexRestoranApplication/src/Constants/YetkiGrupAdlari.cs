/*
 * Maps a permission menu value to the label shown as a group heading in the permission matrix. Ad
 * looks the value up in Adlar with a case-sensitive ordinal comparer and returns the label on a
 * hit or the input itself on a miss, so an unknown or differently cased value such as "urunler" is
 * shown raw. Passing null makes Dictionary.TryGetValue throw ArgumentNullException. The section
 * comments inside Adlar only organize the source; the dictionary keeps no group information.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Yetki matrisinde grup başlığı olarak menü değerinin gösterilen adı.
/// 
/// <para>Sözlükte olmayan ad olduğu gibi döner.</para>
/// </summary>
public static class YetkiGrupAdlari
{
    /// <summary>Menü satırı etiketi.</summary>
    public static string Ad(string menu) => Adlar.TryGetValue(menu, out var ad) ? ad : menu;

    /// <summary>
    /// An entry whose value equals its key, such as Personeller or Adisyonlar, gives the same
    /// result as having no entry, because Ad would return the input anyway; only entries like
    /// Odemeler to Tahsilatlar or Kontor to Kontör change the text. The indexer initializer
    /// overwrites on a repeated key instead of throwing, so a duplicated key would silently keep
    /// the last label. Keys must match exactly: KdsKuyrugu has an entry, while the KdsKuyrug name
    /// used in SubeIzolasyonSabitleri has none and would be shown unchanged.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> Adlar =
        new Dictionary<string, string>(StringComparer.Ordinal)
        {
            // Personel
            ["Personeller"] = "Personeller",
            ["Profil"] = "Kendi profili",
            ["Bildirimler"] = "Bildirimler",
            ["Lisans"] = "Lisans",

            // Satış
            ["Salonlar"] = "Salonlar",
            ["Masalar"] = "Masalar",
            ["KdsIstasyonlari"] = "Mutfak istasyonları",
            ["UrunKategorileri"] = "Ürün kategorileri",
            ["Urunler"] = "Ürünler",
            ["UrunSecenekGruplari"] = "Ürün seçenek grupları",
            ["UrunSecenekleri"] = "Ürün seçenekleri",
            ["OdemeTipleri"] = "Ödeme tipleri",
            ["Tedarikciler"] = "Tedarikçiler",
            ["Cariler"] = "Cari kartları",
            ["StokKalemleri"] = "Stok kalemleri",
            ["UrunReceteleri"] = "Ürün reçeteleri",
            ["KasaOturumlari"] = "Kasa oturumları",
            ["Adisyonlar"] = "Adisyonlar",
            ["Odemeler"] = "Tahsilatlar",
            ["KdsKuyrugu"] = "Mutfak kuyruğu",
            ["KdsTeslimi"] = "Mutfak teslimi",
            ["StokHareketleri"] = "Stok hareketleri",
            ["StokTalepleri"] = "Stok talepleri",
            ["StokTransferleri"] = "Şubeler arası transfer",
            ["SatinAlmaSiparisleri"] = "Satın alma siparişleri",
            ["StokSayimlari"] = "Sayım",
            ["Raporlar"] = "Raporlar",
            ["PazarYeriAyarlari"] = "Pazar yeri ayarları",
            ["PazarYeriSiparisleri"] = "Pazar yeri siparişleri",
            ["Yazicilar"] = "Yazıcılar",
            ["Fisler"] = "Fiş yazdırma",
            ["Iadeler"] = "İadeler",
            ["TartiAyarlari"] = "Tartı ayarları",
            ["CariHesaplar"] = "Cari hesap hareketleri",
            ["Oturumlar"] = "Cihaz oturumları",
            ["Cihazlar"] = "Cihazlar",
            ["Kuryeler"] = "Kuryeler",
            ["Teslimatlar"] = "Teslimatlar",
            ["MobilKopru"] = "Mobil köprü",
            ["Surum"] = "Sürüm bilgisi",
            ["Subeler"] = "Şubeler",
            ["SubeUrunFiyatlari"] = "Şube ürün fiyatları",
            ["OkcCihazlari"] = "ÖKC cihazları",
            ["AramaCihazlari"] = "Arayan numara cihazları",
            ["QrMenu"] = "QR menü",
            ["Kurulum"] = "Kurulum sihirbazı",
            ["Yetkiler"] = "Roller ve yetkiler",
            ["Yedek"] = "Veritabanı yedeği",

            // Cari ve muhasebe
            ["HesapPlanlari"] = "Hesap planı",
            ["MuhasebeFisleri"] = "Muhasebe fişleri",
            ["GiderTurleri"] = "Gider türleri",
            ["GiderFisleri"] = "Gider fişleri",
            ["GelirFisleri"] = "Gelir fişleri",
            ["MasrafMerkezleri"] = "Masraf merkezleri",
            ["Demirbaslar"] = "Demirbaşlar",
            ["DemirbasSayimlari"] = "Demirbaş sayımları",
            ["Virmanlar"] = "Virmanlar",
            ["PersonelAvanslari"] = "Personel avansları",
            ["Sozlesmeler"] = "Sözleşmeler",
            ["Bankalar"] = "Bankalar",
            ["BankaHareketler"] = "Banka hareketleri",
            ["Kasalar"] = "Kasalar",
            ["KasaHareketler"] = "Kasa hareketleri",
            ["CekSenetler"] = "Çek / senet",
            ["TicariBelgeler"] = "Ticari belgeler",
            ["CariGruplari"] = "Cari grupları",
            ["ArayuzTercihleri"] = "Arayüz tercihleri",
            ["EBelgeler"] = "E-belgeler",
            ["GelirGiderRaporu"] = "Gelir-gider raporu",
            ["KomboBilesenleri"] = "Menü (kombo) içerikleri",
            ["MerkezPaylasim"] = "Merkez paylaşımı",
            ["MusteriTurleri"] = "Müşteri türleri",
            ["OdaTipleri"] = "Oda tipleri",
            ["OlcuBirimleri"] = "Ölçü birimleri",
            ["ParaBirimleri"] = "Para birimleri",
            ["RolTanimlari"] = "Rol tanımları",
            ["SecenekSablonlari"] = "Seçenek şablonları",
            ["ServisFisleri"] = "Servis fişleri",
            ["SistemAyarlari"] = "Sistem ayarları",
            ["UretimBilesenleri"] = "Üretim bileşenleri",
            ["UretimEmirleri"] = "Üretim emirleri",
            ["Kontor"] = "Kontör",
        };
}
