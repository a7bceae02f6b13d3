/*
 * Adds LisansMiddleware to the pipeline; only requests reaching that point are license-checked.
 */
using Microsoft.AspNetCore.Builder;

namespace Mellanex.Restoran.Infrastructure.Lisans;

public static class LisansUygulamaUzantilari
{
    public static IApplicationBuilder UseLisansKontrolu(this IApplicationBuilder app)
        => app.UseMiddleware<LisansMiddleware>();
}
