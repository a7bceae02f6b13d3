/*
 * Connects a restaurant's orders and store status to the Yemeksepeti (Delivery Hero) vendor API.
 * Every outgoing call first builds an HttpClient through IstemciOlusturAsync, which attaches a
 * bearer token from TokenGetirAsync. Those tokens are cached per settings Id in a static
 * dictionary shared by all instances. Incoming order JSON is turned into PazarYeriPaket by
 * PaketeCevir, and the full raw JSON is kept in HamVeri. DurumGonderAsync later re-parses HamVeri
 * to rebuild the item list that status updates send back.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Application.Dtos.PazarYeri;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.PazarYeri;

/// <summary>
/// Yemeksepeti (Delivery Hero) pazar yeri adaptörü; Vendor API.
/// </summary>
public class YemeksepetiAdaptoru : IPazarYeriAdaptoru
{
    // Delivery Hero'nun platform durum dizeleri, paylaşılan enum'umuza dönüştürülür.
    private static readonly Dictionary<string, PazarYeriSiparisDurum> DurumEslemesi = new(StringComparer.OrdinalIgnoreCase)
    {
        ["RECEIVED"] = PazarYeriSiparisDurum.Yeni,
        ["ACCEPTED"] = PazarYeriSiparisDurum.KabulEdildi,
        ["READY_FOR_PICKUP"] = PazarYeriSiparisDurum.Hazir,
        ["DISPATCHED"] = PazarYeriSiparisDurum.YolaCikti,
        ["DELIVERED"] = PazarYeriSiparisDurum.TeslimEdildi,
        ["CANCELLED"] = PazarYeriSiparisDurum.IptalEdildi
    };

    // İptal nedeni kimlikleri Delivery Hero'nun CLOSED / ITEM_UNAVAILABLE / TOO_BUSY dizelerine eşlenir.
    private static readonly Dictionary<int, string> IptalNedeniEslemesi = new()
    {
        [621] = "ITEM_UNAVAILABLE",
        [622] = "CLOSED",
        [623] = "ITEM_UNAVAILABLE",
        [624] = "TOO_BUSY",
        [626] = "TOO_BUSY",
        [627] = "TOO_BUSY"
    };

    // Mağaza durumları platformun durum dizelerine eşlenir.
    private static readonly Dictionary<MagazaDurumu, string> MagazaDurumEslemesi = new()
    {
        [MagazaDurumu.Acik] = "OPEN",
        [MagazaDurumu.BugunKapali] = "CLOSED_TODAY",
        [MagazaDurumu.TarihiKadarKapali] = "CLOSED_UNTIL",
        [MagazaDurumu.SuresizKapali] = "CLOSED"
    };

    // Erişim jetonları ayar başına, bitiş zamanıyla birlikte önbelleğe alınır.
    private static readonly ConcurrentDictionary<Guid, (string Jeton, DateTime Bitis)> TokenOnbellegi = new();

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly string _kokAdres;

    public YemeksepetiAdaptoru(IHttpClientFactory httpClientFactory, IConfiguration yapilandirma)
    {
        _httpClientFactory = httpClientFactory;
        // May be null; KokAdres then picks the sandbox or live root from the settings flag, so a
        // configured value overrides both.
        _kokAdres = yapilandirma["PazarYeri:YemeksepetiAdresi"];
    }

    public PazarYeriPlatform Platform => PazarYeriPlatform.Yemeksepeti;

    public async Task<IReadOnlyList<PazarYeriPaket>> SiparisleriCekAsync(PazarYeriAyar ayar, DateTime? baslangicTarihi, CancellationToken iptalBelirteci)
    {
        // Mağaza kimliği tanımlı değilse sipariş çekilmez.
        if (string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            return [];
        }

        var istemci = await IstemciOlusturAsync(ayar, iptalBelirteci);
        // With no start date, the window reaches back a fixed number of hours from now; the end is
        // always the current UTC time.
        var baslangic = baslangicTarihi ?? DateTime.UtcNow.AddHours(-PazarYeriSabitleri.YemeksepetiGeriyeDonukSaat);
        var tabanSorgu = $"v2/chains/{ayar.SaticiId}/vendors/{ayar.MagazaId}/orders?start_time={Uri.EscapeDataString(UtcMetni(baslangic))}" +
                         $"&end_time={Uri.EscapeDataString(UtcMetni(DateTime.UtcNow))}&page_size={PazarYeriSabitleri.YemeksepetiSayfaBoyutu}";

        var paketler = new List<PazarYeriPaket>();
        // Pages are 1-based and capped at a constant, so orders beyond the last allowed page are
        // not fetched in this call.
        for (int sayfa = 1; sayfa <= PazarYeriSabitleri.YemeksepetiEnCokSayfa; sayfa++)
        {
            var yanit = await istemci.GetAsync($"{tabanSorgu}&page={sayfa}", iptalBelirteci);
            // Any non-success status throws, so orders already collected from earlier pages are
            // lost with the exception.
            yanit.EnsureSuccessStatusCode();

            var govde = JsonNode.Parse(await yanit.Content.ReadAsStringAsync(iptalBelirteci));
            // Accepts a bare JSON array or an object holding the list under "orders" or "data"; a
            // null or unmatched body yields an empty list, which also ends paging below.
            var liste = ((govde as JsonArray) ?? govde?["orders"]?.AsArray() ?? govde?["data"]?.AsArray()) ?? new JsonArray();
            paketler.AddRange(liste.OfType<JsonNode>().Select(PaketeCevir));

            // A short page marks the end: with a page size of 50 and 120 orders, pages return 50,
            // 50 and 20, and the third stops the loop.
            if (liste.Count < PazarYeriSabitleri.YemeksepetiSayfaBoyutu)
            {
                break;
            }
        }

        return paketler;
    }

    /// <summary>
    /// SpecifyKind only relabels the kind and does not shift the clock, so the value is formatted
    /// as given, to whole seconds with no offset or fraction.
    /// </summary>
    private static string UtcMetni(DateTime tarih) => DateTime.SpecifyKind(tarih, DateTimeKind.Utc).ToString("yyyy-MM-dd'T'HH:mm:ss");

    public async Task<PazarYeriPaket> SiparisDetayiGetirAsync(PazarYeriAyar ayar, string paketId, CancellationToken iptalBelirteci)
    {
        if (string.IsNullOrWhiteSpace(paketId))
        {
            return null;
        }

        var istemci = await IstemciOlusturAsync(ayar, iptalBelirteci);
        var yanit = await istemci.GetAsync($"v2/chains/{ayar.SaticiId}/orders/{paketId}", iptalBelirteci);
        // A missing order returns null instead of throwing; every other failure status throws
        // below.
        if (yanit.StatusCode == HttpStatusCode.NotFound)
        {
            return null;
        }

        yanit.EnsureSuccessStatusCode();
        var govde = JsonNode.Parse(await yanit.Content.ReadAsStringAsync(iptalBelirteci));
        // The order may arrive wrapped in an "order" property or as the body itself.
        var siparis = govde?["order"] ?? govde;
        return siparis == null ? null : PaketeCevir(siparis);
    }

    public Task KabulEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, short hazirlikSuresiDk, CancellationToken iptalBelirteci)
    {
        // Delivery Hero'da ayrı bir "kabul" çağrısı yapılmaz.
        return Task.CompletedTask;
    }

    public async Task HazirAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
    {
        // Kendi kuryemizle teslim edilen siparişler için "Hazır" durumu bildirilmez.
        if (siparis.TeslimatModeli == PazarYeriTeslimatModeli.PlatformKuryesi)
        {
            return;
        }

        // Orders with any other delivery model send READY_FOR_PICKUP through the shared status
        // call.
        await DurumGonderAsync(ayar, siparis, "READY_FOR_PICKUP", iptalNedeni: null, iptalBelirteci);
    }

    public Task YolaCiktiAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
    {
        return DurumGonderAsync(ayar, siparis, "DISPATCHED", iptalNedeni: null, iptalBelirteci);
    }

    public Task TeslimEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
    {
        return Task.CompletedTask;
    }

    public Task IptalEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, int nedenId, CancellationToken iptalBelirteci)
    {
        // Delivery Hero'nun iptal neden dizesi TOO_BUSY, CLOSED veya ITEM_UNAVAILABLE olarak adlandırılmış sabit değerler kullanır.
        var iptalNedeni = IptalNedeniEslemesi.GetValueOrDefault(nedenId, "ITEM_UNAVAILABLE");
        return DurumGonderAsync(ayar, siparis, "CANCELLED", iptalNedeni, iptalBelirteci);
    }

    public async Task<MagazaDurumBilgisi> MagazaDurumuGetirAsync(PazarYeriAyar ayar, CancellationToken iptalBelirteci)
    {
        if (string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            return null;
        }

        var istemci = await IstemciOlusturAsync(ayar, iptalBelirteci);
        var yanit = await istemci.GetAsync($"v2/chains/{ayar.SaticiId}/vendors/{ayar.MagazaId}/status", iptalBelirteci);
        yanit.EnsureSuccessStatusCode();

        // Yanıt bir "data" dizisi içinde gelebilir; yoksa gövdenin kendisi kullanılır.
        var govde = JsonNode.Parse(await yanit.Content.ReadAsStringAsync(iptalBelirteci));
        // When "data" is present, only its first element is read.
        var durumDugumu = (govde?["data"]?.AsArray()?.FirstOrDefault()) ?? govde;

        var platformDurumu = durumDugumu?["status"]?.GetValue<string>();
        // A missing or unrecognised status resolves to Acik. The raw platform string is passed on
        // as well, and checkin_required defaults to false.
        return new MagazaDurumBilgisi(
            MagazaDurumunuCoz(platformDurumu),
            TarihiOku(durumDugumu?["closed_until"]),
            platformDurumu,
            durumDugumu?["checkin_required"]?.GetValue<bool>() ?? false);
    }

    public async Task<bool> MagazaDurumuAyarlaAsync(PazarYeriAyar ayar, MagazaDurumu durum, DateTime? acilisTarihi, CancellationToken iptalBelirteci)
    {
        if (string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            return false;
        }

        var istemci = await IstemciOlusturAsync(ayar, iptalBelirteci);
        var govde = new Dictionary<string, object>
        {
            ["status"] = MagazaDurumEslemesi[durum]
        };
        if (durum == MagazaDurumu.TarihiKadarKapali)
        {
            // Without an opening date, the store is closed for one hour from now, written in
            // round-trip ("O") UTC format.
            govde["closed_until"] = (acilisTarihi ?? DateTime.UtcNow.AddHours(1)).ToUniversalTime().ToString("O");
        }

        var yanit = await istemci.PutAsJsonAsync($"v2/chains/{ayar.SaticiId}/vendors/{ayar.MagazaId}/status", govde, iptalBelirteci);
        yanit.EnsureSuccessStatusCode();
        return true;
    }

    public static PazarYeriPaket PaketeCevir(JsonNode siparis)
    {
        var musteri = siparis["customer"];
        var odeme = siparis["payment"];
        var kalemler = siparis["items"]?.AsArray();
        return new PazarYeriPaket
        {
            PaketId = Metin(siparis["order_id"]) ?? Metin(siparis["token"]) ?? string.Empty,
            SiparisNo = Metin(siparis["external_order_id"]) ?? Metin(siparis["order_code"]) ?? string.Empty,
            KaynakUygulama = "Yemeksepeti",
            Durum = DurumuCoz(Metin(siparis["status"])),
            TeslimatModeli = TeslimatModeliniCoz(Metin(siparis["order_type"]), Metin(siparis["transport_type"])),
            MusteriAdi = MusteriAdiniCoz(musteri),
            MusteriTelefonu = Metin(musteri?["phone_number"]) ?? Metin(musteri?["phone"]),
            TeslimatAdresi = AdresiBirlestir(musteri?["delivery_address"] ?? siparis["delivery_address"]),
            MusteriNotu = Metin(siparis["comment"]),
            KalemOzeti = KalemOzetiniOlustur(kalemler),
            ToplamTutar = Ondalik(odeme?["order_total"]),
            TeslimatTutari = Ondalik(odeme?["delivery_fee"]),
            OdemeYontemi = Metin(odeme?["type"]),
            SiparisTarihi = TarihiOku(siparis["sys"]?["created_at"]) ?? TarihiCoz(siparis["promised_for"]),
            HamVeri = siparis.ToJsonString()
        };
    }

    private static string Metin(JsonNode dugum)
    {
        // For a string value this yields the raw text; for an object or array it yields JSON text.
        // Blank results become null and others are trimmed.
        var deger = dugum?.ToString();
        return string.IsNullOrWhiteSpace(deger) ? null : deger.Trim();
    }

    /// <summary>
    /// Missing or unparseable amounts become 0; parsing uses the invariant culture, so "12.50"
    /// reads as 12.50.
    /// </summary>
    private static decimal Ondalik(JsonNode dugum) =>
        decimal.TryParse(dugum?.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var deger) ? deger : decimal.Zero;

    private static string MusteriAdiniCoz(JsonNode musteri)
    {
        // With only first_name "Ali", this gives "Ali". The "name" field is used only when both
        // parts are missing.
        var bilesik = $"{Metin(musteri?["first_name"])} {Metin(musteri?["last_name"])}".Trim();
        return string.IsNullOrWhiteSpace(bilesik) ? Metin(musteri?["name"]) : bilesik;
    }

    private async Task<HttpClient> IstemciOlusturAsync(PazarYeriAyar ayar, CancellationToken iptalBelirteci)
    {
        var istemci = _httpClientFactory.CreateClient(nameof(YemeksepetiAdaptoru));
        // The trailing slash makes relative paths such as "v2/chains/..." append to the root
        // rather than replace its last segment.
        istemci.BaseAddress = new Uri(KokAdres(ayar) + "/");
        var jeton = await TokenGetirAsync(ayar, iptalBelirteci);
        istemci.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", jeton);
        return istemci;
    }

    private string KokAdres(PazarYeriAyar ayar) => _kokAdres ?? (ayar.SandboxMi
        ? PazarYeriSabitleri.YemeksepetiSandboxKokAdresi
        : PazarYeriSabitleri.YemeksepetiApiKokAdresi);

    private async Task<string> TokenGetirAsync(PazarYeriAyar ayar, CancellationToken iptalBelirteci)
    {
        // A cached token is reused only while its stored expiry is still in the future. Otherwise
        // a new one is requested and overwrites the entry for this settings Id.
        if (TokenOnbellegi.TryGetValue(ayar.Id, out var onbellek) && onbellek.Bitis > DateTime.UtcNow)
        {
            return onbellek.Jeton;
        }

        var istemci = _httpClientFactory.CreateClient(nameof(YemeksepetiAdaptoru));
        var govde = new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["grant_type"] = "client_credentials",
            ["client_id"] = ayar.ApiAnahtari,
            ["client_secret"] = ayar.ApiSifresi
        });
        // The token client has no base address, so an absolute URL is built from the same root.
        var yanit = await istemci.PostAsync($"{KokAdres(ayar)}/v2/oauth/token", govde, iptalBelirteci);
        yanit.EnsureSuccessStatusCode();

        var dugum = JsonNode.Parse(await yanit.Content.ReadAsStringAsync(iptalBelirteci));
        // A response without access_token caches and returns an empty string until the computed
        // expiry passes.
        var jeton = dugum?["access_token"]?.GetValue<string>() ?? string.Empty;
        TokenOnbellegi[ayar.Id] = (jeton, JetonBitisiniHesapla(dugum?["expires_in"]));
        return jeton;
    }

    private static DateTime JetonBitisiniHesapla(JsonNode omurDugumu)
    {
        // Jetonun ömründen bir güvenlik payı (en fazla 60 sn) düşülür.
        var omurSaniye = omurDugumu != null && int.TryParse(omurDugumu.ToString(), out var okunan) ? okunan : 6600;
        // The margin is capped at half the lifetime, so short tokens keep time: with expires_in
        // 40, at most 20 seconds are deducted.
        var pay = Math.Min(PazarYeriSabitleri.YemeksepetiJetonPayiSaniye, omurSaniye / 2);
        return DateTime.UtcNow.AddSeconds(omurSaniye - pay);
    }

    private async Task DurumGonderAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, string durum, string iptalNedeni, CancellationToken iptalBelirteci)
    {
        var istemci = await IstemciOlusturAsync(ayar, iptalBelirteci);

        // Every item gets the same status: IN_CART for ordinary updates and NOT_FOUND when a
        // cancellation reason is given.
        var ayarlanacakKalemler = iptalNedeni == null ? "IN_CART" : "NOT_FOUND";
        var govde = new Dictionary<string, object>
        {
            ["order_id"] = siparis.PaketId,
            ["items"] = KalemleriHazirla(siparis.HamVeri, ayarlanacakKalemler),
            ["status"] = durum
        };

        if (iptalNedeni != null)
        {
            // The cancellation block is added only for cancels, and the source is always VENDOR.
            govde["cancellation"] = new { reason = iptalNedeni, source = "VENDOR" };
        }

        var yanit = await istemci.PutAsJsonAsync($"v2/chains/{ayar.SaticiId}/orders/{siparis.PaketId}", govde, iptalBelirteci);
        yanit.EnsureSuccessStatusCode();
    }

    private static JsonArray KalemleriHazirla(string hamVeri, string kalemDurumu)
    {
        var sonuc = new JsonArray();
        if (string.IsNullOrWhiteSpace(hamVeri))
        {
            return sonuc;
        }

        // Items come from the stored raw order, not from the API, so the update echoes the items
        // as they were when the order was last fetched.
        var kalemler = JsonNode.Parse(hamVeri)?["items"]?.AsArray() ?? [];
        foreach (var kalem in kalemler.OfType<JsonNode>())
        {
            // Falls back to original_pricing when pricing is absent; if both are missing, the item
            // is sent with null pricing.
            var fiyat = kalem["pricing"] ?? kalem["original_pricing"];
            sonuc.Add(new JsonObject
            {
                ["sku"] = Metin(kalem["sku"]),
                ["pricing"] = fiyat?.DeepClone(),
                ["status"] = kalemDurumu
            });
        }

        return sonuc;
    }

    private static PazarYeriSiparisDurum DurumuCoz(string platformDurumu) =>
        platformDurumu != null && DurumEslemesi.TryGetValue(platformDurumu, out var durum) ? durum : PazarYeriSiparisDurum.Yeni;

    private static MagazaDurumu MagazaDurumunuCoz(string platformDurumu)
    {
        // Looks up the table in reverse by value, ignoring case; no match, including null, returns
        // Acik.
        foreach (var (durum, aci) in MagazaDurumEslemesi)
        {
            if (string.Equals(platformDurumu, aci, StringComparison.OrdinalIgnoreCase))
            {
                return durum;
            }
        }

        return MagazaDurumu.Acik;
    }

    /// <summary>
    /// PICKUP orders are always GelAl. Otherwise, only transport type VENDOR_DELIVERY maps to
    /// RestoranKuryesi, and every other value, including null, maps to PlatformKuryesi.
    /// </summary>
    private static PazarYeriTeslimatModeli TeslimatModeliniCoz(string siparisTipi, string tasimaTipi)
    {
        if (string.Equals(siparisTipi, "PICKUP", StringComparison.OrdinalIgnoreCase))
        {
            return PazarYeriTeslimatModeli.GelAl;
        }

        return string.Equals(tasimaTipi, "VENDOR_DELIVERY", StringComparison.OrdinalIgnoreCase)
            ? PazarYeriTeslimatModeli.RestoranKuryesi
            : PazarYeriTeslimatModeli.PlatformKuryesi;
    }

    private static string AdresiBirlestir(JsonNode adres)
    {
        if (adres == null)
        {
            return null;
        }

        // When formattedAddress exists, it replaces street, number, suburb and city, but building,
        // apartment, floor and instructions are still appended.
        var bicimlendirilmisAdres = Metin(adres["formattedAddress"]);
        var parcalar = new[]
        {
            bicimlendirilmisAdres ?? Metin(adres["street"]),
            bicimlendirilmisAdres == null ? Metin(adres["number"]) : null,
            Metin(adres["building"]),
            Metin(adres["apartment"]) is { } daire ? $"Daire {daire}" : null,
            Metin(adres["floor"]) is { } kat ? $"Kat {kat}" : null,
            bicimlendirilmisAdres == null ? Metin(adres["suburb"]) : null,
            bicimlendirilmisAdres == null ? Metin(adres["city"]) : null,
            Metin(adres["instructions"])
        };
        // Empty parts are dropped, so {street "A", number "5", city "B"} gives "A, 5, B", while
        // formattedAddress "X 5" with apartment "3" gives "X 5, Daire 3".
        return string.Join(", ", parcalar.Where(p => !string.IsNullOrWhiteSpace(p)));
    }

    private static string KalemOzetiniOlustur(JsonArray kalemler)
    {
        if (kalemler == null || kalemler.Count == 0)
        {
            // A missing or empty item list is shown as "-", not an empty string.
            return "-";
        }

        var satirlar = kalemler.OfType<JsonNode>().Select(kalem =>
        {
            // Quantity is read from pricing.quantity, then from quantity, then defaults to 1;
            // lines join as "2x Lahmacun; 1x Ayran".
            var miktar = kalem["pricing"]?["quantity"]?.GetValue<decimal>() ?? kalem["quantity"]?.GetValue<decimal>() ?? 1;
            var ad = kalem["name"]?.GetValue<string>() ?? "?";
            return $"{miktar}x {ad}";
        });
        return string.Join("; ", satirlar);
    }

    private static DateTime? TarihiOku(JsonNode tarihDugumu)
    {
        if (tarihDugumu == null)
        {
            return null;
        }

        // Parsing uses the current culture; a string with no offset is taken as local time before
        // conversion to UTC, and unparseable text gives null.
        return DateTime.TryParse(tarihDugumu.ToString(), out var deger) ? deger.ToUniversalTime() : null;
    }

    /// <summary>
    /// Used only as the last fallback for the order date, so an unreadable date becomes the current
    /// time instead of null.
    /// </summary>
    private static DateTime TarihiCoz(JsonNode tarihDugumu) => TarihiOku(tarihDugumu) ?? DateTime.UtcNow;
}
