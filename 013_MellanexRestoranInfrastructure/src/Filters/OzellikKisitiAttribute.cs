using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Infrastructure.Lisans;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// İşlemin ya da denetleyicinin çalışması için lisans paketinin ilgili modüle izin vermesi gerekir.
/// Modül açık değilse istek kesilir ve istemciye 403 döner.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class OzellikKisitiAttribute(string ozellikKodu) : Attribute, IAuthorizationFilter
{
    public string OzellikKodu { get; } = ozellikKodu;

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        // The licence service is resolved from the request's services on every call, so the
        // decision always reflects the current licence state.
        var lisansDurumu = context.HttpContext.RequestServices.GetRequiredService<LisansDurumServisi>();

        if (lisansDurumu.OzellikAcikMi(OzellikKodu))
        {
            return;
        }

        var res = new MellanexResultDto();
        res.Set(HttpStatusCode.Forbidden, "Bu modul lisansa dahil degil");
        // Setting Result stops the pipeline before the action runs. The body uses the shared
        // result shape and carries the same 403 as the HTTP status.
        context.Result = new ObjectResult(res) { StatusCode = 403 };
    }
}
