/*
 * Gates requests by path or client. A path equal to or under one of the mapping target prefixes
 * passes, and so does any request whose User-Agent contains the desktop marker. Everything else
 * ends with an empty 404 that must not be cached.
 */
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.API.TekKapi;

/// <summary>
/// Tek kapı modunda tarayıcı kapısını kapatır: yol eşlemelerinin hedef öneklerine giden servis
/// istekleri ve masaüstü kabuğundan gelen istekler geçer; diğerleri 404 döner.
/// </summary>
public class MasaustuKapisiMiddleware
{
    private readonly RequestDelegate _sonraki;
    private readonly string[] _servisOnekleri;

    public MasaustuKapisiMiddleware(RequestDelegate sonraki)
    {
        _sonraki = sonraki;
        // Prefixes are the distinct second items of the path mappings, computed once when the
        // middleware is created.
        _servisOnekleri = TekKapiSabitleri.YolEslemeleri.Select(e => e.Item2).Distinct().ToArray();
    }

    public async Task InvokeAsync(HttpContext baglam)
    {
        if (ServisIstegiMi(baglam.Request.Path.Value) || MasaustuKabuguMu(baglam.Request))
        {
            await _sonraki(baglam);
            return;
        }

        baglam.Response.StatusCode = StatusCodes.Status404NotFound;
        baglam.Response.Headers.CacheControl = "no-store, must-revalidate";
    }

    /// <summary>
    /// Appending "/" keeps a prefix from matching a longer segment, so prefix "/a" matches "/a" and
    /// "/a/b" but not "/ab", ignoring case.
    /// </summary>
    private bool ServisIstegiMi(string? yol) =>
        !string.IsNullOrEmpty(yol)
        && _servisOnekleri.Any(onek => yol.Equals(onek, StringComparison.OrdinalIgnoreCase)
            || yol.StartsWith(onek + "/", StringComparison.OrdinalIgnoreCase));

    private static bool MasaustuKabuguMu(HttpRequest istek) =>
        istek.Headers.UserAgent.ToString().Contains("MellanexMasaustu", StringComparison.Ordinal);
}
