// Stand-in servers for the outside services the program calls (not reachable here): builds one web app with the
// rates, TrendyolGo, Yemeksepeti and FCM stand-ins, each keeping its state in its own DI singleton.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace DisSunucular;

public static class Sunucu
{
    /// <summary>Builds the app; start it with Run() or StartAsync() (with --urls http://127.0.0.1:0, app.Urls gives the port).</summary>
    public static WebApplication Olustur(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddSingleton<TrendyolGoDeposu>();
        builder.Services.AddSingleton<YemeksepetiDeposu>();
        builder.Services.AddSingleton<FcmDeposu>();

        var app = builder.Build();
        KurUclari.Esle(app);
        TrendyolGoUclari.Esle(app);
        YemeksepetiUclari.Esle(app);
        FcmUclari.Esle(app);
        return app;
    }

    // Serialised at the call (callers hold their store's lock), so later changes don't race the response writer.
    internal static IResult Json(JsonNode dugum, int durum = 200) =>
        Results.Content(dugum.ToJsonString(), "application/json", null, durum);

    internal static string? Metin(JsonNode? dugum)
    {
        var metin = dugum?.ToString();
        return string.IsNullOrWhiteSpace(metin) ? null : metin.Trim();
    }

}

/// <summary>Bearer tokens a stand-in issues, each valid for an hour.</summary>
public sealed class JetonDeposu
{
    private readonly Dictionary<string, DateTime> _bitisler = new();

    /// <summary>Issues a new token and answers it in the OAuth token response shape.</summary>
    internal IResult Ver()
    {
        var jeton = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
        lock (_bitisler)
        {
            _bitisler[jeton] = DateTime.UtcNow.AddSeconds(3600);
        }
        return Results.Json(new { access_token = jeton, token_type = "Bearer", expires_in = 3600 });
    }

    /// <summary>True when the Authorization header is "Bearer " plus an issued, unexpired token.</summary>
    internal bool GecerliMi(string baslik)
    {
        if (!baslik.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        lock (_bitisler)
        {
            return _bitisler.TryGetValue(baslik[7..].Trim(), out var bitis) && bitis > DateTime.UtcNow;
        }
    }
}
