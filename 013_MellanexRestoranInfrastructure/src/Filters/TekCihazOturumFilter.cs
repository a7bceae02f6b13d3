/*
 * Rejects requests whose device session IOturumServisi reports as invalid. Preflight and exempt
 * paths pass first, then requests without an X-Cihaz-Kimligi header or without an active staff id.
 * The rest have the staff id, device id and token issue time checked, and any reason other than
 * Yok ends the request with 401 and a message chosen from that reason.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using System.Net;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Tek cihaz oturumunun uygulandığı kapı. Korumalı her istekte cihaz kimliği ve jetonun üretim anı
/// oturum servisine denetletilir; oturum geçersizse istek 401 ile reddedilir. Cihaz kimliği olmayan
/// istekler geçirilir.
/// </summary>
public class TekCihazOturumFilter : IAsyncAuthorizationFilter
{
    public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
    {
        if (MuafIstekMi(context))
        {
            return;
        }

        var cihazKimligi = context.HttpContext.Request.Headers["X-Cihaz-Kimligi"].ToString();

        if (string.IsNullOrWhiteSpace(cihazKimligi))
        {
            return;
        }

        var saglayici = context.HttpContext.RequestServices;
        var personelId = await saglayici.GetRequiredService<IAktifPersonelServisi>().IdGetirAsync();

        if (personelId is null)
        {
            return;
        }

        var neden = await saglayici.GetRequiredService<IOturumServisi>()
            .GecersizlikNedeniAsync(personelId.Value, cihazKimligi, JetonUretimTarihi(context));

        if (neden == OturumGecersizlikNedeni.Yok)
        {
            return;
        }

        var res = new MellanexResultDto();
        res.Set(HttpStatusCode.Unauthorized, MesajCoz(neden));
        context.Result = new ObjectResult(res) { StatusCode = 401 };
    }

    private static DateTime? JetonUretimTarihi(AuthorizationFilterContext context)
    {
        var nbf = context.HttpContext.User.FindFirst("nbf");

        if (nbf is null || !long.TryParse(nbf.Value, out var unix))
        {
            return null;
        }

        // nbf holds Unix seconds and is converted to a UTC DateTime.
        return DateTimeOffset.FromUnixTimeSeconds(unix).UtcDateTime;
    }

    /// <summary>
    /// Every reason other than CihazdaBaskaKullanici gets the other-device message.
    /// </summary>
    private static string MesajCoz(OturumGecersizlikNedeni neden) => neden switch
    {
        OturumGecersizlikNedeni.CihazdaBaskaKullanici =>
            "Bu cihazda başka bir kullanıcının oturumu açık. Devam etmek için önce o oturumu kapatın.",
        _ => "Hesabınız başka bir cihazda açıldı. Bu cihazdaki oturum kapatıldı.",
    };

    private static bool ProfilOkumaMi(AuthorizationFilterContext context, PathString yol)
        => HttpMethods.IsGet(context.HttpContext.Request.Method) && yol.StartsWithSegments("/api/Users");

    private static bool MuafIstekMi(AuthorizationFilterContext context)
    {
        var yol = context.HttpContext.Request.Path;

        // StartsWithSegments matches whole path segments, so /api/Users/5 counts as a profile read
        // while /api/UsersX does not; the /api/Users exemption holds only for GET.
        return HttpMethods.IsOptions(context.HttpContext.Request.Method)
            || yol.StartsWithSegments("/api/Oturumlar")
            || yol.StartsWithSegments("/api/Lisans")
            || yol.StartsWithSegments("/health")
            || ProfilOkumaMi(context, yol);
    }
}
