/*
 * Gathers the settings for two marketplace order APIs, split into Tgo* and Yemeksepeti* groups.
 * They cover live and test root addresses, relative request paths, JSON field names, paging
 * limits, cancel reason codes, token timing, the polling interval, and the log templates and
 * default minutes for the automatic accept and ready steps.
 */
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Constants;

public static class PazarYeriSabitleri
{
    /// <summary>Canlı ortam kök adresi.</summary>
    public const string TgoApiKokAdresi = "https://api.tgoapis.com";

    /// <summary>Test ortamı kök adresi.</summary>
    public const string TgoStageKokAdresi = "https://stageapi.tgoapis.com";

    public const string TgoSiparisYolu = "integrator/order/meal/";

    public const string TgoMagazaYolu = "integrator/store/meal/";

    public const string TgoMagazaListeAlani = "restaurants";

    public const string YemeksepetiWebhookSiparisAlani = "order";

    public const string TgoYemekKartiKaynakAlani = "cardSourceType";

    /// <summary>
    /// If both page limits are applied, one paged read stops after 50 × 20 = 1000 items.
    /// </summary>
    public const int TgoSayfaBoyutu = 50;

    public const int TgoEnCokSayfa = 20;

    public const int YemeksepetiEnCokSayfa = 20;

    /// <summary>
    /// A custom .NET format with the 'T' quoted so it is written literally. It has no fractional
    /// seconds and no time-zone offset.
    /// </summary>
    public const string YemeksepetiTarihBicimi = "yyyy-MM-dd'T'HH:mm:ss";

    public const int YemeksepetiSayfaBoyutu = 50;

    public const int YemeksepetiGeriyeDonukSaat = 6;

    /// <summary>
    /// 400 and 409 are the HTTP Bad Request and Conflict status codes.
    /// </summary>
    public static readonly int[] TgoZatenUygulanmisDurumKodlari = new[] { 400, 409 };

    /// <summary>İptal nedenleri.</summary>
    public static readonly IReadOnlyDictionary<int, string> IptalNedenleri =
        new Dictionary<int, string>
        {
            [621] = "Tedarik problemi",
            [622] = "Magaza kapali",
            [623] = "Siparis hazirlanamiyor",
            [624] = "Yogunluk / kurye yok",
            [626] = "Teslimat alani disinda",
            [627] = "Siparis karisikligi",
        };

    /// <summary>
    /// 623 is one of the keys of IptalNedenleri, so looking it up there gives "Siparis
    /// hazirlanamiyor".
    /// </summary>
    public const int VarsayilanIptalNedeni = 623;

    public const string YemeksepetiKaynakAdi = "Yemeksepeti";

    public const string YemeksepetiKalemSepette = "IN_CART";

    public const string YemeksepetiKalemBulunamadi = "NOT_FOUND";
    public const string YemeksepetiIptalEden = "VENDOR";

    public const string YemeksepetiVarsayilanIptalNedeni = "ITEM_UNAVAILABLE";

    public const string YemeksepetiGelAlTipi = "PICKUP";

    public const string YemeksepetiRestoranTeslimati = "VENDOR_DELIVERY";

    public const string YemeksepetiApiKokAdresi = "https://yemeksepeti.partner.deliveryhero.io";

    public const string YemeksepetiSandboxKokAdresi =
        "https://sandbox.partner.deliveryhero.io";

    public const string YemeksepetiJetonYolu = "v2/oauth/token";
    /// <summary>
    /// Composite format strings whose {0} and {1} are filled by position, for example with
    /// string.Format. The result has no leading slash and is relative, so it has to be joined to a
    /// root address.
    /// </summary>
    public const string YemeksepetiSiparisListesiYolu = "v2/chains/{0}/vendors/{1}/orders";

    public const string YemeksepetiSiparisDetayYolu = "v2/chains/{0}/orders/{1}";
    public const string YemeksepetiMagazaDurumYolu = "v2/chains/{0}/vendors/{1}/status";

    /// <summary>
    /// If the 60-second margin is taken off the 110-minute lifetime, a token counts as expired
    /// after 110 min − 60 s = 109 minutes.
    /// </summary>
    public const int YemeksepetiTokenOmruDakika = 110;
    public const int YemeksepetiJetonPayiSaniye = 60;

    public const string EntegratorAdi = "SelfIntegration";

    /// <summary>Sipariş çekme aralığı (saniye).</summary>
    public const int SenkronAraligiSaniye = 20;

    public const string OtomatikKabulEdildi = "Pazar yeri siparisi otomatik kabul edildi: {SiparisNo}";
    public const string OtomatikKabulBasarisiz = "Pazar yeri siparisi otomatik kabul edilemedi: {SiparisNo}";

    public const short VarsayilanHazirlikSuresiDk = 20;

    public const string OtomatikHazirYapildi = "Pazar yeri siparisi otomatik hazır yapıldı: {SiparisNo}";
    public const string OtomatikHazirBasarisiz = "Pazar yeri siparisi otomatik hazır yapılamadı: {SiparisNo}";

    public const short VarsayilanOtomatikHazirDakika = 15;
}
