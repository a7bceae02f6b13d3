/*
 * Answers 402 with a JSON message for requests under audited path prefixes while the license held
 * by LisansDurumServisi is not valid. InvokeAsync passes a request on when it is an OPTIONS
 * preflight, is exempt per MuafIstekMi, or the license is valid.
 */
using Microsoft.AspNetCore.Http;
using Mellanex.Restoran.Application;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

public class LisansMiddleware
{
    private readonly RequestDelegate _next;
    private readonly LisansDurumServisi _lisansDurumServisi;

    public LisansMiddleware(
        RequestDelegate next,
        LisansDurumServisi lisansDurumServisi)
    {
        _next = next;
        _lisansDurumServisi = lisansDurumServisi;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        if (HttpMethods.IsOptions(context.Request.Method) ||
            MuafIstekMi(context) ||
            _lisansDurumServisi.Durum.GecerliMi)
        {
            await _next(context);
            return;
        }

        // The suspended status gets its own message; every other invalid status shares the generic
        // one.
        context.Response.StatusCode = StatusCodes.Status402PaymentRequired;
        var mesaj = _lisansDurumServisi.Durum.Kod == Mellanex.Restoran.Domain.Enums.LisansDurumKodu.AskiyaAlindi
            ? "Lisansınız askıya alındı"
            : "LISANS GECERSIZDIR";
        await context.Response.WriteAsJsonAsync(new MellanexBaseResponse<string>(mesaj));
    }

    private static bool MuafIstekMi(HttpContext context)
    {
        // Paths outside every prefix in LisansSabitleri.DenetlenenYolOnekleri are never checked;
        // the list below only matters for health, license, setup and client-version endpoints that
        // fall under an audited prefix.
        if (!DenetlenenYolMu(context))
        {
            return true;
        }

        // StartsWithSegments matches whole segments and ignores case by default: /api/Lisans
        // covers /api/lisans/x but not /api/LisansX.
        return context.Request.Path.StartsWithSegments("/health") ||
               context.Request.Path.StartsWithSegments("/api/Lisans") ||
               context.Request.Path.StartsWithSegments("/api/Kurulum/durum") ||
               context.Request.Path.StartsWithSegments("/api/Surum/istemci-gereksinimi") ||
               context.Request.Path.StartsWithSegments("/api/Surum/istemci-kurulumu");
    }

    private static bool DenetlenenYolMu(HttpContext context)
    {
        foreach (var onek in LisansSabitleri.DenetlenenYolOnekleri)
        {
            if (context.Request.Path.StartsWithSegments(onek))
            {
                return true;
            }
        }

        return false;
    }
}
