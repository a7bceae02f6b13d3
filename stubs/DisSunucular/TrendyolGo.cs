// Stand-in for the TrendyolGo meal integrator API (not reachable here): a seller's packages, their status steps and
// the stores' working status, held in memory; every integrator call needs the seller's Basic credentials.
using System.Text;
using System.Text.Json.Nodes;

namespace DisSunucular;

public sealed class TrendyolGoDeposu
{
    internal readonly object Kilit = new();
    internal readonly List<(string SaticiId, JsonObject Paket)> Paketler = new();
    internal readonly Dictionary<(string SaticiId, string MagazaId), string> Magazalar = new();
    internal long SonSiparisNo;
}

internal static class TrendyolGoUclari
{
    public static void Esle(WebApplication app)
    {
        // Stand-in only: what a customer ordering on the marketplace does (no auth).
        app.MapPost("/trendyolgo/suppliers/{sid}/packages", (string sid, JsonObject paket, TrendyolGoDeposu d) =>
        {
            var simdi = SimdiMs();
            lock (d.Kilit)
            {
                paket["id"] = Guid.NewGuid().ToString();
                paket["orderNumber"] = ++d.SonSiparisNo;
                paket["packageStatus"] = "Created";
                paket["packageCreationDate"] = simdi;
                paket["lastModifiedDate"] = simdi;
                foreach (var satir in (paket["lines"] as JsonArray ?? []).OfType<JsonObject>())
                {
                    if (satir["items"] is not JsonArray kalemler)
                    {
                        satir["items"] = kalemler = new JsonArray(new JsonObject());
                    }
                    foreach (var kalem in kalemler.OfType<JsonObject>())
                    {
                        kalem["packageItemId"] ??= Guid.NewGuid().ToString();
                    }
                }
                if (Sunucu.Metin(paket["storeId"]) is { } magazaId)
                {
                    d.Magazalar.TryAdd((sid, magazaId), "OPEN");
                }
                d.Paketler.Add((sid, paket));
                return Sunucu.Json(paket, 201);
            }
        });

        var paketler = app.MapGroup("/trendyolgo/integrator/order/meal/suppliers/{sid}/packages").AddEndpointFilter(Yetki);
        paketler.MapGet("", (string sid, int? size, int? page, long? packageModificationStartDate, string? storeId,
            TrendyolGoDeposu d) =>
        {
            var boyut = Math.Clamp(size ?? 50, 1, 1000);
            var sayfa = Math.Max(page ?? 0, 0);
            lock (d.Kilit)
            {
                var secilen = d.Paketler.Where(p => p.SaticiId == sid).Select(p => p.Paket)
                    .Where(p => storeId is null || Sunucu.Metin(p["storeId"]) == storeId)
                    .Where(p => packageModificationStartDate is null || Degisim(p) >= packageModificationStartDate)
                    .OrderBy(Degisim)
                    .ToList();
                return Sunucu.Json(new JsonObject
                {
                    ["content"] = new JsonArray(secilen.Skip(sayfa * boyut).Take(boyut).Select(p => p.DeepClone()).ToArray()),
                    ["page"] = sayfa,
                    ["size"] = boyut,
                    ["totalPages"] = (secilen.Count + boyut - 1) / boyut,
                    ["totalElements"] = secilen.Count,
                });
            }
        });
        paketler.MapPut("/picked", (string sid, JsonObject g, TrendyolGoDeposu d) =>
            Degistir(d, sid, Sunucu.Metin(g["packageId"]), "Picking", p => p["preparationTime"] = g["preparationTime"]?.DeepClone()));
        paketler.MapPut("/invoiced", (string sid, JsonObject g, TrendyolGoDeposu d) =>
            Degistir(d, sid, Sunucu.Metin(g["packageId"]), "Invoiced", p => p["invoiceDate"] = g["invoiceDate"]?.DeepClone()));
        paketler.MapPut("/{packageId}/manual-shipped", (string sid, string packageId, TrendyolGoDeposu d) =>
            Degistir(d, sid, packageId, "Shipped"));
        paketler.MapPut("/{packageId}/manual-delivered", (string sid, string packageId, TrendyolGoDeposu d) =>
            Degistir(d, sid, packageId, "Delivered"));
        paketler.MapPut("/unsupplied", (string sid, JsonObject g, TrendyolGoDeposu d) =>
            Degistir(d, sid, Sunucu.Metin(g["packageId"]), "UnSupplied", p => p["cancelReasonId"] = g["cancelReasonId"]?.DeepClone()));

        var magazalar = app.MapGroup("/trendyolgo/integrator/store/meal/suppliers/{sid}/stores").AddEndpointFilter(Yetki);
        magazalar.MapGet("", (string sid, TrendyolGoDeposu d) =>
        {
            lock (d.Kilit)
            {
                var liste = d.Magazalar.Where(m => m.Key.SaticiId == sid)
                    .Select(m => (JsonNode)new JsonObject { ["id"] = m.Key.MagazaId, ["workingStatus"] = m.Value });
                return Sunucu.Json(new JsonObject { ["restaurants"] = new JsonArray(liste.ToArray()) });
            }
        });
        magazalar.MapPut("/{storeId}/status", (string sid, string storeId, JsonObject g, TrendyolGoDeposu d) =>
        {
            var durum = Sunucu.Metin(g["workingStatus"])?.ToUpperInvariant();
            if (durum is not ("OPEN" or "CLOSED"))
            {
                return Results.BadRequest(new { hata = "workingStatus OPEN ya da CLOSED olmali" });
            }
            lock (d.Kilit)
            {
                d.Magazalar[(sid, storeId)] = durum;
            }
            return Sunucu.Json(new JsonObject { ["id"] = storeId, ["workingStatus"] = durum });
        });
    }

    private static long SimdiMs() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    private static long Degisim(JsonObject paket) => paket["lastModifiedDate"]!.GetValue<long>();

    private static IResult Degistir(TrendyolGoDeposu d, string sid, string? paketId, string durum, Action<JsonObject>? ek = null)
    {
        lock (d.Kilit)
        {
            var paket = d.Paketler.FirstOrDefault(p => p.SaticiId == sid && Sunucu.Metin(p.Paket["id"]) == paketId).Paket;
            if (paket is null)
            {
                return Results.NotFound(new { hata = $"paket yok: {paketId}" });
            }
            paket["packageStatus"] = durum;
            paket["lastModifiedDate"] = SimdiMs();
            ek?.Invoke(paket);
            return Sunucu.Json(paket);
        }
    }

    // Authorization: Basic base64(apiAnahtari:apiSifresi), compared with the setting TrendyolGo:Saticilar:{sid}.
    private static async ValueTask<object?> Yetki(EndpointFilterInvocationContext c, EndpointFilterDelegate sonraki)
    {
        var istek = c.HttpContext.Request;
        var beklenen = istek.HttpContext.RequestServices.GetRequiredService<IConfiguration>()
            [$"TrendyolGo:Saticilar:{istek.RouteValues["sid"]}"];
        var baslik = istek.Headers.Authorization.ToString();
        string? gelen = null;
        if (baslik.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
        {
            try { gelen = Encoding.UTF8.GetString(Convert.FromBase64String(baslik[6..].Trim())); }
            catch (FormatException) { }
        }
        return !string.IsNullOrEmpty(beklenen) && gelen == beklenen ? await sonraki(c) : Results.Unauthorized();
    }
}
