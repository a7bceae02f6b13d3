/*
 * Connects to a marketplace's meal-order API through the IPazarYeriAdaptoru abstraction. It
 * fetches packages page by page and turns each JSON package into a PazarYeriPaket. It sends order
 * status changes and store open/closed changes as PUT requests. Every call builds a new HttpClient
 * from the PazarYeriAyar it is given, so credentials, base address and headers come from that
 * argument. The only shared state is the root address read once from configuration and the static
 * status map. Cancelling an order relies on the HamVeri saved at fetch time, because package item
 * ids are read back from that raw JSON.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Dtos.PazarYeri;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.PazarYeri;

public class TrendyolGoAdaptoru : IPazarYeriAdaptoru
{
    /// <summary>
    /// The same two strings are sent when setting store status and compared when reading it back.
    /// </summary>
    private const string MagazaAcikDurumu = "OPEN";
    private const string MagazaKapaliDurumu = "CLOSED";
    private const int SayfaBoyutu = 50;
    /// <summary>
    /// Caps one fetch at 20 pages of 50, so at most 1000 packages are returned even if the platform
    /// reports more pages.
    /// </summary>
    private const int GuvenlikTavanSayfa = 20;

    /// <summary>
    /// Keys match case-insensitively, so "created" and "CREATED" both map to Yeni; DurumuCoz maps
    /// any status not listed here to Yeni.
    /// </summary>
    private static readonly Dictionary<string, PazarYeriSiparisDurum> DurumEslemesi =
        new(StringComparer.OrdinalIgnoreCase)
        {
            ["Created"] = PazarYeriSiparisDurum.Yeni,
            ["Picking"] = PazarYeriSiparisDurum.KabulEdildi,
            ["Invoiced"] = PazarYeriSiparisDurum.Hazir,
            ["Shipped"] = PazarYeriSiparisDurum.YolaCikti,
            ["Delivered"] = PazarYeriSiparisDurum.TeslimEdildi,
            ["Cancelled"] = PazarYeriSiparisDurum.IptalEdildi,
            ["UnSupplied"] = PazarYeriSiparisDurum.Karsilanamadi
        };

    private readonly System.Net.Http.IHttpClientFactory _httpClientFactory;
    /// <summary>
    /// Null when the configuration key is absent; IstemciOlustur then picks the sandbox or live
    /// root from the settings.
    /// </summary>
    private readonly string? _kokAdres;

    public TrendyolGoAdaptoru(System.Net.Http.IHttpClientFactory httpClientFactory, IConfiguration yapilandirma)
    {
        _httpClientFactory = httpClientFactory;
        _kokAdres = yapilandirma["PazarYeri:TrendyolGoAdresi"];
    }

    public PazarYeriPlatform Platform => PazarYeriPlatform.TrendyolGo;

    public async Task<IReadOnlyList<PazarYeriPaket>> SiparisleriCekAsync(
        PazarYeriAyar ayar, DateTime? baslangicTarihi, CancellationToken iptalBelirteci)
    {
        var istemci = IstemciOlustur(ayar);
        var temelSorgu = TemelSorguOlustur(ayar, baslangicTarihi);
        var sonuc = new List<PazarYeriPaket>();

        // Pages are zero-based, and each request appends its page number to the same base query.
        for (var sayfa = 0; sayfa < GuvenlikTavanSayfa; sayfa++)
        {
            var yanit = await istemci.GetAsync($"{temelSorgu}&page={sayfa}", iptalBelirteci);
            // A failing page throws, and the packages already collected from earlier pages are
            // discarded with it.
            yanit.EnsureSuccessStatusCode();
            var gelen = await yanit.Content.ReadAsStringAsync(iptalBelirteci);
            var govde = JsonNode.Parse(gelen);
            // A body without "content" counts as an empty page, which ends the loop below.
            var paketler = govde?["content"]?.AsArray() ?? new JsonArray();

            sonuc.AddRange(paketler.OfType<JsonNode>().Select(PaketeCevir));

            // A missing totalPages is taken as 1. With totalPages = 3, pages 0, 1 and 2 are read,
            // and the loop stops after page 2 because 2 + 1 >= 3.
            var toplamSayfa = govde?["totalPages"]?.GetValue<int>() ?? 1;
            if (sayfa + 1 >= toplamSayfa || paketler.Count == 0)
            {
                break;
            }
        }

        return sonuc;
    }

    private static string TemelSorguOlustur(PazarYeriAyar ayar, DateTime? baslangicTarihi)
    {
        var sorgu = $"suppliers/{ayar.SaticiId}/packages?size={SayfaBoyutu}";
        if (baslangicTarihi.HasValue)
        {
            // SpecifyKind relabels the value as UTC without converting it, so a local-time
            // argument is read as if it were already UTC.
            var baslangicMs = new DateTimeOffset(
                DateTime.SpecifyKind(baslangicTarihi.Value, DateTimeKind.Utc)).ToUnixTimeMilliseconds();
            sorgu += $"&packageModificationStartDate={baslangicMs}";
        }
        if (!string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            sorgu += $"&storeId={ayar.MagazaId}";
        }
        return sorgu;
    }

    /// <summary>
    /// Accepting an order maps to the platform's "picked" step and sends the preparation time in
    /// minutes.
    /// </summary>
    public Task KabulEtAsync(
        PazarYeriAyar ayar, PazarYeriSiparis siparis, short hazirlikSuresiDk,
        CancellationToken iptalBelirteci)
        => PutGonderAsync(ayar, $"suppliers/{ayar.SaticiId}/packages/picked",
            new { packageId = siparis.PaketId, preparationTime = hazirlikSuresiDk }, iptalBelirteci);

    /// <summary>
    /// Only this transition tolerates the platform's "already applied" status codes, so marking a
    /// package ready twice does not throw.
    /// </summary>
    public Task HazirAsync(
        PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
        => PutGonderAsync(ayar, $"suppliers/{ayar.SaticiId}/packages/invoiced",
            new { packageId = siparis.PaketId, invoiceDate = SimdiEpokMs() },
            iptalBelirteci, zatenUygulanmisOlabilir: true);

    public Task YolaCiktiAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
        => PutGonderAsync(ayar, $"suppliers/{ayar.SaticiId}/packages/{siparis.PaketId}/manual-shipped",
            new { actionDate = SimdiEpokMs() }, iptalBelirteci);

    public Task TeslimEtAsync(PazarYeriAyar ayar, PazarYeriSiparis siparis, CancellationToken iptalBelirteci)
        => PutGonderAsync(ayar, $"suppliers/{ayar.SaticiId}/packages/{siparis.PaketId}/manual-delivered",
            new { actionDate = SimdiEpokMs() }, iptalBelirteci);

    /// <summary>
    /// Cancelling maps to the "unsupplied" step and lists every item id from the stored raw
    /// package; when HamVeri is empty, the list is empty.
    /// </summary>
    public Task IptalEtAsync(
        PazarYeriAyar ayar, PazarYeriSiparis siparis, int nedenId, CancellationToken iptalBelirteci)
        => PutGonderAsync(ayar, $"suppliers/{ayar.SaticiId}/packages/unsupplied", new
        {
            packageId = siparis.PaketId,
            packageItemIds = KalemIdleriniCoz(siparis.HamVeri),
            cancelReasonId = nedenId
        }, iptalBelirteci);

    private HttpClient IstemciOlustur(PazarYeriAyar ayar, string? yolOneki = null)
    {
        // Order endpoints use this prefix by default; the store methods pass their own.
        yolOneki ??= "integrator/order/meal/";
        var istemci = _httpClientFactory.CreateClient("TrendyolGoAdaptoru");
        // A configured root address overrides the sandbox flag entirely.
        var taban = _kokAdres ?? (ayar.SandboxMi ? PazarYeriSabitleri.TgoStageKokAdresi : PazarYeriSabitleri.TgoApiKokAdresi);
        // The trailing slash matters: relative paths such as "suppliers/..." are then appended to
        // the prefix instead of replacing its last segment.
        istemci.BaseAddress = new Uri($"{taban}/{yolOneki}");
        // Basic authentication uses the Base64 of "key:secret" in UTF-8.
        var kimlik = Convert.ToBase64String(
            System.Text.Encoding.UTF8.GetBytes($"{ayar.ApiAnahtari}:{ayar.ApiSifresi}"));
        istemci.DefaultRequestHeaders.Authorization =
            new AuthenticationHeaderValue("Basic", kimlik);
        // TryAddWithoutValidation skips header-format parsing of these values. The client is new
        // on each call, so headers do not pile up between requests.
        istemci.DefaultRequestHeaders.TryAddWithoutValidation(
            "User-Agent", $"{ayar.SaticiId} - SelfIntegration");
        istemci.DefaultRequestHeaders.TryAddWithoutValidation("x-agentname", "SelfIntegration");
        // Falls back to a fixed placeholder address when no authorised email is set.
        istemci.DefaultRequestHeaders.TryAddWithoutValidation(
            "x-executor-user", ayar.YetkiliEposta ?? "pos@restoran.local");
        return istemci;
    }

    /// <param name="zatenUygulanmisOlabilir">
    /// <c>true</c> ise platformun "zaten uygulanmış" durum kodları hata sayılmaz.
    /// </param>
    private async Task PutGonderAsync(
        PazarYeriAyar ayar, string yol, object govde, CancellationToken iptalBelirteci,
        bool zatenUygulanmisOlabilir = false)
    {
        var istemci = IstemciOlustur(ayar);
        var yanit = await istemci.PutAsJsonAsync(yol, govde, iptalBelirteci);
        // When the flag is set and the code is in the platform's "already applied" set, the call
        // returns quietly; any other non-success status throws.
        if (zatenUygulanmisOlabilir &&
            PazarYeriSabitleri.TgoZatenUygulanmisDurumKodlari.Contains((int)yanit.StatusCode))
        {
            return;
        }
        yanit.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Missing fields become empty strings, null or 0. Nodes read with GetValue must have the exact
    /// JSON type (for example "id" must be a string), whereas "orderNumber" goes through ToString
    /// and so accepts a number too.
    /// </summary>
    private static PazarYeriPaket PaketeCevir(JsonNode paket)
    {
        var musteri = paket["customer"];
        var adres = paket["address"];
        var odeme = paket["payment"];
        // Joining both names and then trimming gives just the other name when one is missing, and
        // an empty string when both are missing.
        return new PazarYeriPaket
        {
            PaketId = paket["id"]?.GetValue<string>() ?? string.Empty,
            SiparisNo = paket["orderNumber"]?.ToString() ?? string.Empty,
            KaynakUygulama = paket["userInformation"]?["appName"]?.GetValue<string>(),
            Durum = DurumuCoz(paket["packageStatus"]?.GetValue<string>()),
            TeslimatModeli = TeslimatModeliniCoz(paket),
            MusteriAdi = $"{musteri?["firstName"]} {musteri?["lastName"]}".Trim(),
            MusteriTelefonu = MetinOku(adres?["phone"]) ?? MetinOku(paket["callCenterPhone"]),
            AramaKodu = MetinOku(adres?["pinCode"]),
            TeslimatAdresi = AdresiBirlestir(adres),
            MusteriNotu = paket["customerNote"]?.GetValue<string>(),
            KalemOzeti = KalemOzetiniOlustur(paket["lines"]?.AsArray()),
            ToplamTutar = paket["totalPrice"]?.GetValue<decimal>() ?? 0m,
            TeslimatTutari = paket["totalDeliveryPrice"]?.GetValue<decimal>() ?? 0m,
            OdemeYontemi = OdemeYonteminiCoz(odeme),
            SiparisTarihi = TarihiCoz(paket["packageCreationDate"]),
            HamVeri = paket.ToJsonString()
        };
    }

    /// <summary>
    /// JSON düğümünü metne çevirir ve baş/son boşlukları kırpar; boşsa <c>null</c> döner.
    /// </summary>
    private static string? MetinOku(JsonNode? dugum)
    {
        // For a string node ToString gives its text, and for a number it gives the number's text,
        // so phone numbers and PIN codes work in either form.
        var metin = dugum?.ToString();
        return string.IsNullOrWhiteSpace(metin) ? null : metin.Trim();
    }

    private static long SimdiEpokMs() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    /// <summary>Platformun dizesini bizim, platformdan bağımsız durum enum'ımıza çevirir.</summary>
    private static PazarYeriSiparisDurum DurumuCoz(string? platformDurumu) =>
        platformDurumu is not null && DurumEslemesi.TryGetValue(platformDurumu, out var durum)
            ? durum
            : PazarYeriSiparisDurum.Yeni;

    private static PazarYeriTeslimatModeli TeslimatModeliniCoz(JsonNode paket)
    {
        // Store pickup wins over deliveryType. Otherwise only "STORE" means the restaurant's own
        // courier, and a missing or any other value means the platform courier.
        if (paket["storePickupSelected"]?.GetValue<bool>() == true)
        {
            return PazarYeriTeslimatModeli.GelAl;
        }
        return string.Equals(
            paket["deliveryType"]?.GetValue<string>(), "STORE", StringComparison.OrdinalIgnoreCase)
            ? PazarYeriTeslimatModeli.RestoranKuryesi
            : PazarYeriTeslimatModeli.PlatformKuryesi;
    }

    private static string? AdresiBirlestir(JsonNode? adres)
    {
        // Blank parts are dropped. For example address1 "A", neighborhood missing, district "B",
        // city "C" gives "A, B, C"; an address object with no usable part gives an empty string,
        // not null.
        if (adres is null) return null;
        var parcalar = new[]
        {
            adres["address1"]?.GetValue<string>(),
            adres["neighborhood"]?.GetValue<string>(),
            adres["district"]?.GetValue<string>(),
            adres["city"]?.GetValue<string>()
        };
        return string.Join(", ", parcalar.Where(p => !string.IsNullOrWhiteSpace(p)));
    }

    /// <summary><c>"2x Adı; 1x Adı"</c> biçiminde özet — <c>items</c> yoksa adet 1.</summary>
    private static string KalemOzetiniOlustur(JsonArray? satirlar)
    {
        // "-" stands for a package with no lines.
        if (satirlar is null || satirlar.Count == 0) return "-";
        var parcalar = satirlar.OfType<JsonNode>().Select(satir =>
        {
            // The count is the number of entries in "items", so a line with two items named
            // "Burger" becomes "2x Burger".
            var adet = satir["items"]?.AsArray().Count ?? 1;
            var ad = satir["name"]?.GetValue<string>() ?? "?";
            return $"{adet}x {ad}";
        });
        return string.Join("; ", parcalar);
    }

    private static string? OdemeYonteminiCoz(JsonNode? odeme)
    {
        if (odeme is null) return null;
        var odemeTipi = odeme["paymentType"]?.GetValue<string>();
        var yemekKarti = YemekKartiniCoz(odeme["mealCard"]);
        // For example paymentType "CARD" with a meal card "X" gives "CARD (X)"; without a meal
        // card only the payment type is returned.
        return string.IsNullOrWhiteSpace(yemekKarti) ? odemeTipi : $"{odemeTipi} ({yemekKarti})";
    }

    /// <summary>
    /// <c>mealCard</c> düz metin ya da <c>cardSourceType</c> alanlı bir nesne olarak gelebilir;
    /// iki şekil de karşılanır.
    /// </summary>
    private static string? YemekKartiniCoz(JsonNode? yemekKarti)
    {
        if (yemekKarti is null) return null;
        if (yemekKarti is JsonValue deger)
        {
            // A string value is returned as is; a non-string value, such as a number, falls back
            // to its JSON text.
            return deger.TryGetValue<string>(out var metin) ? metin : deger.ToString();
        }
        return yemekKarti["cardSourceType"]?.ToString();
    }

    /// <summary>
    /// A package without a creation date is stamped with the current UTC time at fetch.
    /// </summary>
    private static DateTime TarihiCoz(JsonNode? epokDugumu) =>
        epokDugumu is null
            ? DateTime.UtcNow
            : DateTimeOffset.FromUnixTimeMilliseconds(epokDugumu.GetValue<long>()).UtcDateTime;

    /// <summary>
    /// Flattens lines into their items and collects each non-blank packageItemId. Unlike
    /// KalemOzetiniOlustur, a line without "items" adds nothing here.
    /// </summary>
    private static List<string> KalemIdleriniCoz(string? hamVeri) =>
        string.IsNullOrWhiteSpace(hamVeri)
            ? new List<string>()
            : (JsonNode.Parse(hamVeri)?["lines"]?.AsArray() ?? new JsonArray())
                .OfType<JsonNode>()
                .SelectMany(kalem => kalem["items"] is { } kalemler
                    ? kalemler.AsArray().OfType<JsonNode>()
                    : Enumerable.Empty<JsonNode>())
                .Select(kalem => kalem["packageItemId"]?.ToString())
                .Where(id => !string.IsNullOrWhiteSpace(id))
                .Select(id => id!)
                .ToList();

    public async Task<MagazaDurumBilgisi?> MagazaDurumuGetirAsync(
        PazarYeriAyar ayar, CancellationToken iptalBelirteci)
    {
        // Without a store id, no request is made and null is returned.
        if (string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            return null;
        }
        var istemci = IstemciOlustur(ayar, "integrator/store/meal/");
        var yanit = await istemci.GetAsync(
            $"suppliers/{ayar.SaticiId}/stores", iptalBelirteci);
        yanit.EnsureSuccessStatusCode();
        var govde = JsonNode.Parse(await yanit.Content.ReadAsStringAsync(iptalBelirteci));
        // `restaurants` → yoksa `content` → o da yoksa düz liste.
        var listesi = (govde as JsonObject)?["restaurants"]?.AsArray()
            ?? (govde as JsonObject)?["content"]?.AsArray()
            ?? govde as JsonArray
            ?? new JsonArray();
        // The store is matched by comparing its "id" as text, ignoring case, against the
        // configured store id.
        var magaza = listesi.OfType<JsonNode>()
            .FirstOrDefault(m => string.Equals(
                m["id"]?.ToString(), ayar.MagazaId, StringComparison.OrdinalIgnoreCase));
        var ham = magaza?["workingStatus"]?.GetValue<string>();
        // Only "OPEN" counts as open. A store that is not found, or any other status, is reported
        // as SuresizKapali, and the raw status is passed along.
        var acik = string.Equals(ham, MagazaAcikDurumu, StringComparison.OrdinalIgnoreCase);
        return new MagazaDurumBilgisi(
            acik ? MagazaDurumu.Acik : MagazaDurumu.SuresizKapali,
            null,
            ham,
            false);
    }

    /// <remarks>
    /// <c>acilisTarihi</c> burada yok sayılır.
    /// </remarks>
    public async Task<bool> MagazaDurumuAyarlaAsync(
        PazarYeriAyar ayar, MagazaDurumu durum, DateTime? acilisTarihi,
        CancellationToken iptalBelirteci)
    {
        // Returns false without a request when no store id is set; true means the platform
        // accepted the change, and a failed request throws instead of returning false.
        if (string.IsNullOrWhiteSpace(ayar.MagazaId))
        {
            return false;
        }
        var istemci = IstemciOlustur(ayar, "integrator/store/meal/");
        // Any status other than Acik is sent as "CLOSED".
        var govde = new { workingStatus = durum == MagazaDurumu.Acik ? MagazaAcikDurumu : MagazaKapaliDurumu };
        var yanit = await istemci.PutAsJsonAsync(
            $"suppliers/{ayar.SaticiId}/stores/{ayar.MagazaId}/status", govde, iptalBelirteci);
        yanit.EnsureSuccessStatusCode();
        return true;
    }
}
