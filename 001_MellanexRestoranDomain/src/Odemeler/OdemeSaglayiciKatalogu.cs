/*
 * Holds a fixed, in-memory list of payment providers, each tied to the payment types it may serve
 * and to the setting fields an operator fills in for it. Lookups filter that single list: TureGore
 * picks providers for a payment type, Bul finds a provider's entry, and TureUygunMu combines the
 * two checks. Cash, account, online-platform and gift-voucher types are flagged as needing no
 * provider, and no entry in the list names them.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Odemeler;

/// <summary>Desteklenen ödeme sağlayıcılarının kataloğu.</summary>
public static class OdemeSaglayiciKatalogu
{
    /// <summary>
    /// These type arrays are read while Tumu is built, and static initializers run in textual
    /// order, so moving them below Tumu would leave them null at that point. The seven card
    /// providers all receive this same array instance.
    /// </summary>
    private static readonly OdemeTuru[] KartTurleri = [OdemeTuru.KrediKarti, OdemeTuru.BankaKarti];
    private static readonly OdemeTuru[] YemekKartiTuru = [OdemeTuru.YemekKarti];
    private static readonly OdemeTuru[] HavaleTuru = [OdemeTuru.HavaleEft];
    /// <summary>
    /// QR mobile payment is listed only by the Diger entry, so that is the sole provider returned
    /// for it.
    /// </summary>
    private static readonly OdemeTuru[] QrTurleri = [OdemeTuru.QrMobil];

    /// <summary>Entegrasyonu olmayan ödeme türleri (sağlayıcı seçimi ve API ayarları gerekmez).</summary>
    private static readonly OdemeTuru[] EntegrasyonsuzTurler =
        [OdemeTuru.Nakit, OdemeTuru.Cari, OdemeTuru.OnlinePlatform, OdemeTuru.HediyeCeki];

    /// <summary>
    /// Built once when the class is first used, and every lookup below scans it in declaration
    /// order. Each provider value occurs once, so Bul has a single match for any listed provider.
    /// The iyzico and Craftgate address fields pass a preset address as their last argument, while
    /// the bank POS address has no preset and is required. The Diger entry passes only key and
    /// label for its fields, leaving the rest to the record's defaults, and spreads three type
    /// arrays into one list covering card, meal-card and QR types.
    /// </summary>
    public static IReadOnlyList<OdemeSaglayiciTanimi> Tumu { get; } =
    [
        // ----- Sanal POS entegrasyonları -----
        new(OdemeSaglayicisi.Iyzico, "iyzico", KartTurleri,
        [
            new OdemeParametreTanimi("apiAdresi", "API Adresi",
                "Canlı: https://api.iyzipay.com · Test: https://sandbox-api.iyzipay.com", true, false,
                "https://api.iyzipay.com"),
            new OdemeParametreTanimi("apiAnahtari", "API Anahtarı (apiKey)",
                "iyzico panelinde Ayarlar > Firma Ayarları", Zorunlu: true),
            new OdemeParametreTanimi("guvenlikAnahtari", "Güvenlik Anahtarı (secretKey)",
                null, Zorunlu: true, Gizli: true),
        ]),

        new(OdemeSaglayicisi.PayTR, "PayTR", KartTurleri,
        [
            new OdemeParametreTanimi("magazaNo", "Mağaza No (merchant_id)",
                "PayTR panelinde API Entegrasyon Bilgileri", Zorunlu: true),
            new OdemeParametreTanimi("magazaAnahtari", "Mağaza Anahtarı (merchant_key)",
                null, Zorunlu: true, Gizli: true),
            new OdemeParametreTanimi("magazaSalt", "Mağaza Salt (merchant_salt)",
                null, Zorunlu: true, Gizli: true),
        ]),

        new(OdemeSaglayicisi.Paycell, "Paycell", KartTurleri,
        [
            new OdemeParametreTanimi("merchantCode", "Üye İşyeri Kodu (merchantCode)", null, Zorunlu: true),
            new OdemeParametreTanimi("terminalKodu", "Terminal Kodu (terminalCode)", null, Zorunlu: true),
            new OdemeParametreTanimi("uygulamaAdi", "Uygulama Adı (applicationName)", null, Zorunlu: true),
            new OdemeParametreTanimi("uygulamaSifresi", "Uygulama Şifresi (applicationPwd)",
                null, Zorunlu: true, Gizli: true),
            new OdemeParametreTanimi("secureCode", "Güvenlik Kodu (secureCode)",
                null, Zorunlu: true, Gizli: true),
            new OdemeParametreTanimi("eulaId", "Sözleşme Sürümü (eulaId)",
                "Paycell tarafından verilir", Zorunlu: true),
        ]),

        new(OdemeSaglayicisi.Param, "Param", KartTurleri,
        [
            new OdemeParametreTanimi("clientCode", "Müşteri Kodu (CLIENT_CODE)", null, Zorunlu: true),
            new OdemeParametreTanimi("clientUsername", "Kullanıcı Adı (CLIENT_USERNAME)", null, Zorunlu: true),
            new OdemeParametreTanimi("clientPassword", "Şifre (CLIENT_PASSWORD)",
                null, Zorunlu: true, Gizli: true),
            new OdemeParametreTanimi("guid", "Terminal GUID", null, Zorunlu: true, Gizli: true),
        ]),

        new(OdemeSaglayicisi.Sipay, "Sipay", KartTurleri,
        [
            new OdemeParametreTanimi("merchantKey", "Merchant Key", null, Zorunlu: true),
            new OdemeParametreTanimi("appId", "App Id", null, Zorunlu: true),
            new OdemeParametreTanimi("appSecret", "App Secret",
                null, Zorunlu: true, Gizli: true),
        ]),

        new(OdemeSaglayicisi.Craftgate, "Craftgate", KartTurleri,
        [
            new OdemeParametreTanimi("apiAdresi", "API Adresi",
                "Canlı: https://api.craftgate.io", true, false,
                "https://api.craftgate.io"),
            new OdemeParametreTanimi("apiAnahtari", "API Anahtarı", null, Zorunlu: true),
            new OdemeParametreTanimi("gizliAnahtar", "Gizli Anahtar (secretKey)",
                null, Zorunlu: true, Gizli: true),
        ]),

        new(OdemeSaglayicisi.BankaSanalPos, "Banka Sanal POS", KartTurleri,
        [
            new OdemeParametreTanimi("bankaAdi", "Banka", null, Zorunlu: true),
            new OdemeParametreTanimi("apiAdresi", "Sanal POS Adresi",
                "Bankanın verdiği uç adresi", Zorunlu: true),
            new OdemeParametreTanimi("uyeIsyeriNo", "Üye İşyeri No (merchantId)", null, Zorunlu: true),
            new OdemeParametreTanimi("terminalNo", "Terminal No", null, Zorunlu: true),
            new OdemeParametreTanimi("provizyonSifresi", "Provizyon Şifresi",
                null, Zorunlu: true, Gizli: true),
            new OdemeParametreTanimi("storeKey", "Store Key / 3D Anahtarı",
                "3D Secure kullanılmıyorsa boş bırakın", Zorunlu: false, Gizli: true),
        ]),

        // ----- Yemek kartı -----
        new(OdemeSaglayicisi.Multinet, "Multinet", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Pluxee, "Pluxee (Sodexo)", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Edenred, "Edenred (Ticket)", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Setcard, "Setcard", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Metropol, "Metropol", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Paye, "Paye", YemekKartiTuru, YemekKartiParametreleri()),
        new(OdemeSaglayicisi.Winwin, "Winwin", YemekKartiTuru, YemekKartiParametreleri()),

        // ----- Havale -----
        new(OdemeSaglayicisi.BankaHavalesi, "Banka Havalesi / EFT", HavaleTuru,
        [
            new OdemeParametreTanimi("bankaAdi", "Banka", null, Zorunlu: true),
            new OdemeParametreTanimi("iban", "IBAN", "TR ile başlayan 26 karakter", Zorunlu: true),
            new OdemeParametreTanimi("hesapSahibi", "Hesap Sahibi", null, Zorunlu: true),
        ]),

        // ----- Diğer (kart, yemek kartı ve QR ödemeleri için seçilebilir) -----
        new(OdemeSaglayicisi.Diger, "Diğer", [.. KartTurleri, .. YemekKartiTuru, .. QrTurleri],
        [
            new OdemeParametreTanimi("apiAdresi", "API Adresi"),
            new OdemeParametreTanimi("apiAnahtari", "API Anahtarı"),
            new OdemeParametreTanimi("apiSifresi", "API Şifresi", null, Zorunlu: false, Gizli: true),
            new OdemeParametreTanimi("terminalNo", "Terminal / Üye İşyeri No"),
        ]),
    ];

    /// <summary>Seçilen ödeme türü bir entegrasyon sağlayıcısını gerektiriyor mu?</summary>
    public static bool EntegrasyonDestekliyorMu(OdemeTuru tur) => !EntegrasyonsuzTurler.Contains(tur);

    /// <summary>
    /// Keeps Tumu's order and copies matches into a new list: KrediKarti yields the seven card
    /// providers plus Diger, QrMobil yields only Diger, and Nakit yields an empty list.
    /// </summary>
    public static IReadOnlyList<OdemeSaglayiciTanimi> TureGore(OdemeTuru tur)
        => [.. Tumu.Where(w => w.GecerliTurler.Contains(tur))];

    /// <summary>
    /// Returns null for a provider value that has no entry, so callers must check before reading
    /// its fields.
    /// </summary>
    public static OdemeSaglayiciTanimi? Bul(OdemeSaglayicisi saglayici)
        => Tumu.FirstOrDefault(f => f.Saglayici == saglayici);

    /// <summary>
    /// False both when the provider has no entry and when its entry does not list the type;
    /// Multinet with KrediKarti gives false, Diger with QrMobil gives true.
    /// </summary>
    public static bool TureUygunMu(OdemeSaglayicisi saglayici, OdemeTuru tur)
    {
        var f = Bul(saglayici);
        return f is not null && f.GecerliTurler.Contains(tur);
    }

    /// <summary>
    /// Builds a fresh array on every call, so each meal-card entry gets its own parameter list: a
    /// required merchant number, and a terminal number whose other settings are left to the
    /// record's defaults.
    /// </summary>
    private static OdemeParametreTanimi[] YemekKartiParametreleri() =>
    [
        new("uyeIsyeriNo", "Üye İşyeri No", "Yemek kartı firmasının verdiği üye işyeri numarası",
            Zorunlu: true),
        new("terminalNo", "Terminal No", "POS terminalinde tanımlı numara"),
    ];
}
