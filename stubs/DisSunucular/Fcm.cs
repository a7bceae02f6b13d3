// Stand-in for Google's OAuth token endpoint and the FCM HTTP v1 send API (not reachable here): a signed-JWT grant gives a
// bearer token, sends with it are kept in memory, and GET /fcm/mesajlar lists what arrived.
using System.Buffers.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace DisSunucular;

public sealed class FcmDeposu
{
    internal readonly object Kilit = new();
    internal readonly JetonDeposu Jetonlar = new();
    internal readonly List<(string Proje, DateTime Zaman, JsonObject Mesaj)> Mesajlar = new();
}

internal static class FcmUclari
{
    public static void Esle(WebApplication app)
    {
        app.MapPost("/fcm/token", async (HttpRequest istek, FcmDeposu d) =>
        {
            var form = istek.HasFormContentType ? await istek.ReadFormAsync() : null;
            if (form is null || form["grant_type"] != "urn:ietf:params:oauth:grant-type:jwt-bearer" || !IssVar(form["assertion"]))
            {
                return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
            }
            return d.Jetonlar.Ver();
        });

        app.MapPost("/fcm/v1/projects/{project}/messages:send", (string project, HttpRequest istek, JsonObject g, FcmDeposu d) =>
        {
            lock (d.Kilit)
            {
                if (!d.Jetonlar.GecerliMi(istek.Headers.Authorization.ToString()))
                {
                    return Results.Json(new { error = new { code = 401, status = "UNAUTHENTICATED" } }, statusCode: 401);
                }
                if (g["message"] is not JsonObject mesaj)
                {
                    return Results.Json(new { error = new { code = 400, status = "INVALID_ARGUMENT" } }, statusCode: 400);
                }
                d.Mesajlar.Add((project, DateTime.UtcNow, (JsonObject)mesaj.DeepClone()));
                return Results.Json(new { name = $"projects/{project}/messages/{d.Mesajlar.Count}" });
            }
        });

        // Stand-in only: everything that arrived, in order.
        app.MapGet("/fcm/mesajlar", (FcmDeposu d) =>
        {
            lock (d.Kilit)
            {
                return Sunucu.Json(new JsonArray(d.Mesajlar.Select(m => (JsonNode)new JsonObject
                {
                    ["proje"] = m.Proje,
                    ["zaman"] = m.Zaman.ToString("O"),
                    ["mesaj"] = m.Mesaj.DeepClone(),
                }).ToArray()));
            }
        });
    }

    // A three-part JWT whose claims part (base64url JSON) carries a non-empty "iss"; the signature is not checked.
    private static bool IssVar(string? jwt)
    {
        var parcalar = jwt?.Split('.');
        if (parcalar is not { Length: 3 } || parcalar.Any(string.IsNullOrEmpty))
        {
            return false;
        }
        try
        {
            return JsonNode.Parse(Base64Url.DecodeFromChars(parcalar[1])) is JsonObject iddialar
                && Sunucu.Metin(iddialar["iss"]) is not null;
        }
        catch (Exception hata) when (hata is FormatException or JsonException)
        {
            return false;
        }
    }
}
