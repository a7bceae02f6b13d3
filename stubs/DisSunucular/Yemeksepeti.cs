// Stand-in for the Yemeksepeti (Delivery Hero) Vendor API (not reachable here): client-credentials tokens, orders per
// chain and vendor with their status updates, and the vendors' open/closed status, held in memory.
using System.Globalization;
using System.Text.Json.Nodes;

namespace DisSunucular;

public sealed class YemeksepetiDeposu
{
    internal readonly object Kilit = new();
    internal readonly JetonDeposu Jetonlar = new();
    internal readonly List<(string Zincir, string Magaza, DateTime Olusturma, JsonObject Siparis)> Siparisler = new();
    internal readonly Dictionary<(string Zincir, string Magaza), (string Durum, string? KapaliBitis)> MagazaDurumlari = new();
    internal long SonSiparisKodu;
}

internal static class YemeksepetiUclari
{
    private static readonly string[] MagazaDurumlari = ["OPEN", "CLOSED_TODAY", "CLOSED_UNTIL", "CLOSED"];

    public static void Esle(WebApplication app)
    {
        app.MapPost("/yemeksepeti/v2/oauth/token", async (HttpRequest istek, IConfiguration ayar, YemeksepetiDeposu d) =>
        {
            if (!istek.HasFormContentType)
            {
                return Results.BadRequest(new { error = "invalid_request" });
            }
            var form = await istek.ReadFormAsync();
            if (form["grant_type"] != "client_credentials")
            {
                return Results.BadRequest(new { error = "unsupported_grant_type" });
            }
            string? istemci = form["client_id"], sir = form["client_secret"];
            var beklenen = string.IsNullOrEmpty(istemci) ? null : ayar[$"Yemeksepeti:Istemciler:{istemci}"];
            if (string.IsNullOrEmpty(beklenen) || beklenen != sir)
            {
                return Results.Json(new { error = "invalid_client" }, statusCode: 401);
            }
            return d.Jetonlar.Ver();
        });

        // Stand-in only: what a customer ordering on the marketplace does (no auth).
        app.MapPost("/yemeksepeti/v2/chains/{chain}/vendors/{vendor}/orders", (string chain, string vendor, JsonObject siparis,
            YemeksepetiDeposu d) =>
        {
            var simdi = DateTime.UtcNow;
            var id = Guid.NewGuid().ToString();
            lock (d.Kilit)
            {
                siparis["order_id"] = id;
                siparis["token"] = id;
                siparis["order_code"] = (++d.SonSiparisKodu).ToString(CultureInfo.InvariantCulture);
                siparis["status"] = "RECEIVED";
                if (siparis["sys"] is not JsonObject sys)
                {
                    siparis["sys"] = sys = new JsonObject();
                }
                sys["created_at"] = simdi.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
                d.Siparisler.Add((chain, vendor, simdi, siparis));
                return Sunucu.Json(siparis, 201);
            }
        });

        app.MapGet("/yemeksepeti/v2/chains/{chain}/vendors/{vendor}/orders", (string chain, string vendor, string? start_time,
            string? end_time, int? page_size, int? page, YemeksepetiDeposu d) =>
        {
            if (!Zaman(start_time, out var bas) || !Zaman(end_time, out var bit))
            {
                return Results.BadRequest(new { error = "start_time/end_time yyyy-MM-ddTHH:mm:ss (UTC) olmali" });
            }
            var boyut = Math.Clamp(page_size ?? 50, 1, 1000);
            var sayfa = Math.Max(page ?? 1, 1);
            lock (d.Kilit)
            {
                var secilen = d.Siparisler
                    .Where(s => s.Zincir == chain && s.Magaza == vendor)
                    .Where(s =>
                    {
                        var t = s.Olusturma.AddTicks(-(s.Olusturma.Ticks % TimeSpan.TicksPerSecond));
                        return (bas is null || t >= bas) && (bit is null || t <= bit);
                    })
                    .OrderBy(s => s.Olusturma)
                    .Skip((sayfa - 1) * boyut).Take(boyut)
                    .Select(s => s.Siparis.DeepClone());
                return Sunucu.Json(new JsonObject { ["orders"] = new JsonArray(secilen.ToArray()) });
            }
        }).AddEndpointFilter(Yetki);

        app.MapGet("/yemeksepeti/v2/chains/{chain}/orders/{orderId}", (string chain, string orderId, YemeksepetiDeposu d) =>
        {
            lock (d.Kilit)
            {
                return Bul(d, chain, orderId) is { } siparis
                    ? Sunucu.Json(new JsonObject { ["order"] = siparis.DeepClone() })
                    : Results.NotFound(new { error = "order not found" });
            }
        }).AddEndpointFilter(Yetki);

        app.MapPut("/yemeksepeti/v2/chains/{chain}/orders/{orderId}", (string chain, string orderId, JsonObject g,
            YemeksepetiDeposu d) =>
        {
            if (Sunucu.Metin(g["status"]) is not { } durum)
            {
                return Results.BadRequest(new { error = "status eksik" });
            }
            lock (d.Kilit)
            {
                if (Bul(d, chain, orderId) is not { } siparis)
                {
                    return Results.NotFound(new { error = "order not found" });
                }
                siparis["status"] = durum;
                // Item statuses are matched by sku.
                foreach (var kalem in (g["items"] as JsonArray ?? []).OfType<JsonObject>())
                {
                    if (Sunucu.Metin(kalem["sku"]) is not { } sku || Sunucu.Metin(kalem["status"]) is not { } kalemDurumu)
                    {
                        continue;
                    }
                    foreach (var tutulan in (siparis["items"] as JsonArray ?? []).OfType<JsonObject>()
                                 .Where(k => Sunucu.Metin(k["sku"]) == sku))
                    {
                        tutulan["status"] = kalemDurumu;
                    }
                }
                if (g["cancellation"] is JsonObject iptal)
                {
                    siparis["cancellation"] = iptal.DeepClone();
                }
                return Sunucu.Json(siparis);
            }
        }).AddEndpointFilter(Yetki);

        app.MapGet("/yemeksepeti/v2/chains/{chain}/vendors/{vendor}/status", (string chain, string vendor, YemeksepetiDeposu d) =>
        {
            lock (d.Kilit)
            {
                var (durum, kapaliBitis) = d.MagazaDurumlari.GetValueOrDefault((chain, vendor), ("OPEN", null));
                return Sunucu.Json(DurumJson(durum, kapaliBitis));
            }
        }).AddEndpointFilter(Yetki);

        app.MapPut("/yemeksepeti/v2/chains/{chain}/vendors/{vendor}/status", (string chain, string vendor, JsonObject g,
            YemeksepetiDeposu d) =>
        {
            var durum = Sunucu.Metin(g["status"])?.ToUpperInvariant();
            var kapaliBitis = durum == "CLOSED_UNTIL" ? Sunucu.Metin(g["closed_until"]) : null;
            if (durum is null || !MagazaDurumlari.Contains(durum) || (durum == "CLOSED_UNTIL" && kapaliBitis is null))
            {
                return Results.BadRequest(new { error = "status OPEN/CLOSED_TODAY/CLOSED_UNTIL(+closed_until)/CLOSED olmali" });
            }
            lock (d.Kilit)
            {
                d.MagazaDurumlari[(chain, vendor)] = (durum, kapaliBitis);
            }
            return Sunucu.Json(DurumJson(durum, kapaliBitis));
        }).AddEndpointFilter(Yetki);
    }

    private static JsonObject DurumJson(string durum, string? kapaliBitis) =>
        new() { ["status"] = durum, ["closed_until"] = kapaliBitis, ["checkin_required"] = false };

    private static JsonObject? Bul(YemeksepetiDeposu d, string zincir, string siparisId) =>
        d.Siparisler.FirstOrDefault(s => s.Zincir == zincir && Sunucu.Metin(s.Siparis["order_id"]) == siparisId).Siparis;

    // Times come as yyyy-MM-ddTHH:mm:ss in UTC; a missing one leaves that end open.
    private static bool Zaman(string? metin, out DateTime? zaman)
    {
        zaman = null;
        if (string.IsNullOrWhiteSpace(metin))
        {
            return true;
        }
        if (!DateTime.TryParseExact(metin, "yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var t))
        {
            return false;
        }
        zaman = t;
        return true;
    }

    // Authorization: Bearer <a token issued by /v2/oauth/token and not expired>.
    private static async ValueTask<object?> Yetki(EndpointFilterInvocationContext c, EndpointFilterDelegate sonraki)
    {
        var d = c.HttpContext.RequestServices.GetRequiredService<YemeksepetiDeposu>();
        return d.Jetonlar.GecerliMi(c.HttpContext.Request.Headers.Authorization.ToString())
            ? await sonraki(c)
            : Results.Json(new { error = "invalid_token" }, statusCode: 401);
    }
}
