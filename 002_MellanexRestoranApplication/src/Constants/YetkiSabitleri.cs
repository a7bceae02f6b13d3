using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

/// <summary>
/// Rol yetkisinin kod biçimleri.
/// </summary>
public static class YetkiSabitleri
{
    /// <summary>Modüller için ortak önek; <c>modul.pos</c> biçimi.</summary>
    public const string ModulOneki = "modul.";

    /// <summary>Rol × ekran yetkisinin ayırıcısı; <c>MusteriTurleri.Reading</c> gibi.</summary>
    public const string KodAyiraci = ".";

    /// <summary>
    /// Module codes all start with ModulOneki; UygulamaYetkileri, ModulAdlari, VarsayilanModuller
    /// and MenuModulleri key on these exact strings, so renaming one changes stored role
    /// permissions.
    /// </summary>
    public const string YonetimModulu = "modul.yonetim";
    public const string PosModulu = "modul.pos";
    public const string HizliSatisModulu = "modul.hizlisatis";
    public const string KdsModulu = "modul.kds";
    public const string StokModulu = "modul.stok";
    public const string GarsonModulu = "modul.garson";
    public const string KuryeModulu = "modul.kurye";
    public const string BossModulu = "modul.boss";

    /// <summary>
    /// Yalnız "tüm şubeler" görenin yazabildiği ekran menüleri; okuma yetkisi bunun dışındadır.
    /// </summary>
    public static readonly IReadOnlySet<string> MerkezeOzelMenuler = new HashSet<string>(StringComparer.Ordinal)
    {
        "Subeler", "MerkezPaylasim", "Lisans", "Yetkiler", "RolTanimlari"
    };

    /// <summary>
    /// Cihaz uygulamasının açılması için gereken modül yetkisi.
    /// </summary>
    public static readonly IReadOnlyDictionary<CihazUygulamasi, string> UygulamaYetkileri =
        new Dictionary<CihazUygulamasi, string>
        {
            [CihazUygulamasi.Yonetim]    = YonetimModulu,
            [CihazUygulamasi.Pos] = PosModulu,
            [CihazUygulamasi.HizliSatis] = HizliSatisModulu,
            [CihazUygulamasi.Kds]     = KdsModulu,
            [CihazUygulamasi.Stok]       = StokModulu,
            [CihazUygulamasi.GarsonMobil]     = GarsonModulu,
            [CihazUygulamasi.KuryeMobil]      = KuryeModulu,
            [CihazUygulamasi.BossMobil]       = BossModulu,
        };

    /// <summary>Menüde ve hatada gösterilen ad.</summary>
    public static readonly IReadOnlyDictionary<string, string> ModulAdlari = new Dictionary<string, string>
    {
        [YonetimModulu] = "Yönetim paneli",
        [PosModulu] = "POS (adisyon)",
        [HizliSatisModulu] = "Hızlı satış",
        [KdsModulu] = "Mutfak ekranı",
        [StokModulu] = "Stok",
        [GarsonModulu] = "Garson uygulaması",
        [KuryeModulu] = "Kurye uygulaması",
        [BossModulu] = "Boss uygulaması",
    };

    /// <summary>
    /// İlk işletmede personeli var olan rollere verilen başlangıç erişimi.
    /// </summary>
    public static readonly IReadOnlyDictionary<PersonelRol, string[]> VarsayilanModuller =
        new Dictionary<PersonelRol, string[]>
        {
            [PersonelRol.Yonetici] = [YonetimModulu, PosModulu, HizliSatisModulu, KdsModulu, StokModulu, GarsonModulu, KuryeModulu, BossModulu],
            [PersonelRol.SubeMuduru] = [YonetimModulu, PosModulu, HizliSatisModulu, KdsModulu, StokModulu, GarsonModulu, KuryeModulu],
            [PersonelRol.Kasiyer] = [PosModulu, HizliSatisModulu, StokModulu],
            [PersonelRol.Garson] = [PosModulu, GarsonModulu],
            [PersonelRol.Mutfak] = [KdsModulu, StokModulu],
            [PersonelRol.Kurye] = [KuryeModulu],
        };

    /// <summary>
    /// Katalogda yer almayan yönetim menüleri.
    /// </summary>
    public static readonly IReadOnlySet<string> KatalogDisiMenuler = new HashSet<string>(StringComparer.Ordinal)
    {
        "AuthorizationEndpoints", "Roles", "Users", "Customers",
    };

    /// <summary>
    /// Yönetici onay kodunun uzunluğu.
    /// </summary>
    public const int YoneticiKodUzunlugu = 6;

    /// <summary>
    /// The text hard-codes six digits; keep it in step with YoneticiKodUzunlugu when that value
    /// changes.
    /// </summary>
    public const string YoneticiKoduBicimi = "Yönetici onay kodu 6 haneli bir sayı olmalıdır.";

    /// <summary>İşlem yetkilerinin ortak öneki; <c>islem.ikram</c> biçimi.</summary>
    public const string IslemOneki = "islem.";

    /// <summary>
    /// Operation codes start with IslemOneki. VarsayilanIslemler gives the two top roles every key
    /// of IslemAdlari, so a code left out of IslemAdlari is not granted to them by default.
    /// </summary>
    public const string IkramYetkisi = "islem.ikram";
    public const string KalemIptalYetkisi = "islem.kalem-iptal";
    public const string AdisyonIptalYetkisi = "islem.adisyon-iptal";
    public const string IndirimYetkisi = "islem.indirim";
    public const string OdemeIptalYetkisi = "islem.odeme-iptal";
    public const string MasaTransferYetkisi = "islem.masa-transfer";
    public const string GunSonuYetkisi = "islem.gun-sonu";
    public const string KasaAcYetkisi = "islem.kasa-ac";
    public const string FisIadeYetkisi = "islem.fis-iade";
    public const string StokDuzeltmeYetkisi = "islem.stok-duzeltme";
    public const string DonemKapanisYetkisi = "islem.donem-kapanis";
    public const string BelgeIptalYetkisi = "islem.belge-iptal";
    public const string EBelgeGonderYetkisi = "islem.e-belge-gonder";
    public const string GeriYuklemeYetkisi = "islem.yedek-geri-yukle";
    public const string YoneticiKoduYetkisi = "islem.yonetici-kodu";

    /// <summary>
    /// İşlem yetkilerinin ekranda gösterilen adları.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> IslemAdlari = new Dictionary<string, string>
    {
        [IkramYetkisi] = "İkram",
        [KalemIptalYetkisi] = "Satır iptali",
        [AdisyonIptalYetkisi] = "Adisyon iptali",
        [IndirimYetkisi] = "İndirim",
        [OdemeIptalYetkisi] = "Ödeme iptali",
        [MasaTransferYetkisi] = "Masa transferi ve birleştirme",
        [KasaAcYetkisi] = "Gün başı (kasa açma)",
        [GunSonuYetkisi] = "Gün sonu (kasa kapatma)",
        [FisIadeYetkisi] = "Fiş iadesi",
        [StokDuzeltmeYetkisi] = "Stok düzeltme ve sayım",
        [DonemKapanisYetkisi] = "Dönem kapanışı (geri alınamaz)",
        [BelgeIptalYetkisi] = "Ticari belge iptali",
        [EBelgeGonderYetkisi] = "E-belge (e-fatura) gönderme",
        [GeriYuklemeYetkisi] = "Yedekten geri yükleme (geri alınamaz)",
        [YoneticiKoduYetkisi] = "Yönetici onay kodu üretme",
    };

    /// <summary>
    /// İlk işletmede personeli var olan rollere verilen başlangıç işlem yetkileri.
    /// </summary>
    public static readonly IReadOnlyDictionary<PersonelRol, string[]> VarsayilanIslemler =
        new Dictionary<PersonelRol, string[]>
        {
            [PersonelRol.Yonetici] = [.. IslemAdlari.Keys],
            [PersonelRol.SubeMuduru] = [.. IslemAdlari.Keys],
            [PersonelRol.Kasiyer] =
            [
                IkramYetkisi, KalemIptalYetkisi, IndirimYetkisi, MasaTransferYetkisi, KasaAcYetkisi,
                GunSonuYetkisi, FisIadeYetkisi,
            ],
            [PersonelRol.Garson] = [MasaTransferYetkisi],
            [PersonelRol.Mutfak] = [StokDuzeltmeYetkisi],
            [PersonelRol.Kurye] = [],
        };

    /// <summary>
    /// Menünün bağlı olduğu modül.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> MenuModulleri = new Dictionary<string, string>(StringComparer.Ordinal)
    {
        ["Adisyonlar"] = PosModulu,
        ["Masalar"] = PosModulu,
        ["Salonlar"] = PosModulu,
        ["KasaOturumlari"] = PosModulu,

        ["KdsIstasyonlari"] = KdsModulu,
        ["KdsKuyrugu"] = KdsModulu,

        ["StokKalemleri"] = StokModulu,
        ["StokHareketleri"] = StokModulu,
        ["StokTalepleri"] = StokModulu,
        ["StokTransferleri"] = StokModulu,
        ["SatinAlmaSiparisleri"] = StokModulu,
        ["StokSayimlari"] = StokModulu,

        ["Kuryeler"] = KuryeModulu,
        ["Teslimatlar"] = KuryeModulu,

        ["Raporlar"] = YonetimModulu,
        ["Personeller"] = YonetimModulu,
        ["Yetkiler"] = YonetimModulu,
        ["Subeler"] = YonetimModulu,
        ["RolTanimlari"] = YonetimModulu,
        ["MusteriTurleri"] = YonetimModulu,
        ["HesapPlanlari"] = YonetimModulu,
        ["MuhasebeFisleri"] = YonetimModulu,
        ["GiderTurleri"] = YonetimModulu,
        ["GiderFisleri"] = YonetimModulu,
        ["GelirFisleri"] = YonetimModulu,
        ["MasrafMerkezleri"] = YonetimModulu,
        ["Demirbaslar"] = YonetimModulu,
        ["DemirbasSayimlari"] = YonetimModulu,
        ["Virmanlar"] = YonetimModulu,
        ["PersonelAvanslari"] = YonetimModulu,
        ["Sozlesmeler"] = YonetimModulu,
        ["Bankalar"] = YonetimModulu,
        ["BankaHareketler"] = YonetimModulu,
        ["Kasalar"] = YonetimModulu,
        ["KasaHareketler"] = YonetimModulu,
        ["CekSenetler"] = YonetimModulu,
        ["TicariBelgeler"] = YonetimModulu,
        ["CariGruplari"] = YonetimModulu,
    };

    // -- Kapsam kodları --------------------------------------------------------------

    /// <summary>
    /// Kapsam yetkisinin kod biçimi <c>kapsam.&lt;anlam&gt;</c> — menü (<c>Masalar.Reading</c>)
    /// ve işlem (<c>islem.ikram</c>) kodlarından ayrı bir önek.
    /// </summary>
    public const string KapsamOneki = "kapsam.";

    /// <summary>
    /// Bütün şubelerin verisini görebilme kapsamı.
    /// </summary>
    public const string TumSubelerYetkisi = "kapsam.tum-subeler";

    /// <summary>
    /// Sayım sonucunu görme ve sayımı kapatma kapsamı.
    /// </summary>
    public const string SayimFarkiYetkisi = "kapsam.sayim-farki";

    /// <summary>Stok miktarını ve hareket öncesi/sonrası miktarları görme kapsamı.</summary>
    public const string StokMiktariYetkisi = "kapsam.stok-miktari";

    /// <summary>
    /// Bir şubenin verisini seçtirebilme kapsamı; kodun sonu o şubenin <c>Id</c>'si (32 hane,
    /// çizgisiz).
    /// </summary>
    public const string SubeKapsamOneki = KapsamOneki + "sube.";

    /// <summary>"Rol ve yetkiler" ekranında şubelerden derlenen kısmı ayırır.</summary>
    public const string SubeKapsamGrubu = "Şube erişimi";

    /// <summary>{0}: şubenin adı.</summary>
    public const string SubeKapsamAdBicimi = "{0} şubesinin verisi";

    /// <summary>Sunucu tarafında <b>bilinmesi</b> gereken kapsam kodları ve açıklamaları.</summary>
    public static readonly IReadOnlyDictionary<string, string> KapsamAdlari =
        new Dictionary<string, string>
        {
            [TumSubelerYetkisi] = "Tüm şubelerin verisini görme",
            [SayimFarkiYetkisi] = "Sayım sonucunu görme ve sayımı kapatma",
            [StokMiktariYetkisi] = "Stok miktarını ve hareket öncesi/sonrası miktarları görme",
        };

    /// <summary>
    /// İlk işletmede personeli var olan rollere verilen başlangıç kapsamları.
    /// </summary>
    public static readonly IReadOnlyDictionary<PersonelRol, string[]> VarsayilanKapsamlar =
        new Dictionary<PersonelRol, string[]>
        {
            [PersonelRol.Yonetici] = [.. KapsamAdlari.Keys],
            [PersonelRol.Kasiyer] = [],
            [PersonelRol.Garson] = [],
            [PersonelRol.Mutfak] = [],
            [PersonelRol.Kurye] = [],
        };

    // -- Ekran grupları ve iletiler --------------------------------------------------

    public const string KapsamGrubu = "Kapsam";
    /// <summary>
    /// Group captions for the role and permission screen, next to KapsamGrubu and SubeKapsamGrubu.
    /// </summary>
    public const string ModulGrubu = "Modül erişimi";
    public const string IslemGrubu = "İşlem yetkileri";

    /// <summary>Yönetici onayının taşındığı istek başlığı.</summary>
    public const string OnayBasligi = "X-Yetki-Onayi";

    /// <summary>Yönetici onayının geçerli kaldığı süre (dakika).</summary>
    public const int OnayDakikasi = 3;

    /// <summary>
    /// User-facing messages for the manager approval flow and for refused permission checks.
    /// </summary>
    public const string OnaySifreHatasi = "Yönetici kodu hatalı ya da bu işlem için yetkisi yok.";
    public const string OnayJetonuGecersiz = "Yönetici onayı geçersiz ya da süresi dolmuş.";
    public const string OnayGerekli = "Bu işlem için yetkiniz yok; yönetici kodu ile onaylatabilirsiniz.";
    public const string YetkiYok = "Bu işlem için yetkiniz yok. Yöneticinizden rolünüze yetki tanımlamasını isteyin.";

    /// <summary>{0}: modülün adı.</summary>
    public const string ModulYetkisiYok = "{0} için yetkiniz yok. Yöneticinizden rolünüze bu modülü açmasını isteyin.";

    /// <summary>
    /// Messages returned when role permissions are saved.
    /// </summary>
    public const string RolDegistirilemez = "Yönetici rolünün yetkileri kısıtlanamaz.";
    public const string YetkiKaydedildi = "Rol yetkileri güncellendi.";

    /// <summary>
    /// Yetki yalnız tüm şubeleri göreni mi ilgilendiriyor? Tüm şubeler kapsamı ve merkeze özel
    /// menülerin okuma dışındaki yetkileri böyledir.
    /// </summary>
    public static bool MerkezeOzelMi(string yetkiKodu)
    {
        // The all-branches scope has no menu prefix, so it is matched exactly before the prefix
        // test.
        if (yetkiKodu == TumSubelerYetkisi)
            return true;

        // The part before the first dot is taken as the menu name; for "Subeler.Writing" that is
        // "Subeler". Any code ending in ".Reading" returns false, so reading stays open to branch
        // users. A code with no dot, or one starting with a dot, gives false.
        var nokta = yetkiKodu.IndexOf('.');
        return nokta > 0
            && MerkezeOzelMenuler.Contains(yetkiKodu[..nokta])
            && !yetkiKodu.EndsWith(".Reading", StringComparison.Ordinal);
    }

    /// <summary>Şubenin kapsam kodu.</summary>
    public static string SubeKapsami(Guid subeId) => SubeKapsamOneki + subeId.ToString("N");

    /// <summary>Şube kapsam kodundan şubenin kimliği; kod şube kapsamı değilse <c>null</c>.</summary>
    public static Guid? SubeKapsamiCoz(string kod)
    {
        // The 32-digit "N" form written by SubeKapsami parses back to the same Guid. Guid.TryParse
        // also accepts other Guid formats after the prefix. Codes without the prefix, or with an
        // unparsable tail, give null and never throw.
        if (!kod.StartsWith(SubeKapsamOneki, StringComparison.Ordinal)
            || !Guid.TryParse(kod[SubeKapsamOneki.Length..], out var subeId))
            return null;

        // An all-zero Guid parses as well and is returned like any other.
        return subeId;
    }
}
