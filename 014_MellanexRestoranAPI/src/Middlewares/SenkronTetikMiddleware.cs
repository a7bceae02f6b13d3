/*
 * Runs the rest of the pipeline first, then calls the trigger once for a request that is a write,
 * finished with a status below 400 and not under the sync endpoint path; GET, HEAD and OPTIONS
 * never trigger it.
 */
using Mellanex.Restoran.Persistence.Senkron;

namespace Mellanex.Restoran.API.Middlewares;

// Başarılı yazma isteklerinden sonra şube senkronunu tetikler.
public class SenkronTetikMiddleware
{
    private readonly RequestDelegate _sonraki;
    private readonly SenkronTetikleyici _tetikleyici;

    public SenkronTetikMiddleware(RequestDelegate sonraki, SenkronTetikleyici tetikleyici)
    {
        _sonraki = sonraki;
        _tetikleyici = tetikleyici;
    }

    public async Task InvokeAsync(HttpContext baglam)
    {
        // The response status is only known after the downstream handlers run, so every check
        // below must come after this await.
        await _sonraki(baglam);

        // Yazma sayılmayan istekler tetiklemez.
        if (HttpMethods.IsGet(baglam.Request.Method) || HttpMethods.IsHead(baglam.Request.Method)
            || HttpMethods.IsOptions(baglam.Request.Method))
            return;

        // Başarısız yazma tetiklemez.
        if (baglam.Response.StatusCode >= StatusCodes.Status400BadRequest)
            return;

        // Senkron uçlarının kendi istekleri tetiklemez.
        if (baglam.Request.Path.StartsWithSegments("/api/SubeSenkron", StringComparison.OrdinalIgnoreCase))
            return;

        _tetikleyici.Tetikle();
    }
}
