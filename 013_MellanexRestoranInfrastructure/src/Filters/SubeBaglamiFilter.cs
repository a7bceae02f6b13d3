/*
 * Resolves the branch each action works on and hands the outcome to IAktifSubeSaglayici.Ayarla: a
 * branch id, an all-branches flag, whether the caller is a branch manager, whether menu data is
 * isolated, and an optional branch list. It combines the staff member's assigned branch, the
 * allowed branches from IYetkiServisi, and the X-Sube and X-Tum-Subeler headers, answering 403
 * when a requested branch is outside the allowed list. Writes to operational controllers drop any
 * selected branch and run on the assigned branch. Without an active staff member the action runs
 * and Ayarla is not called.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Her isteğin etkin şubesini çözer ve <see cref="IAktifSubeSaglayici"/> üzerinden işlem servisine verir.
/// İstek <c>X-Sube</c> başlığı taşıyorsa ve şube personelin izinli şubeleri arasındaysa o şube,
/// taşımıyorsa personelin atandığı şube kullanılır. <c>X-Tum-Subeler: True</c> başlığı birden çok
/// şubenin birlikte istenmesini sağlar.
/// İstenen şube izinli değilse 403 döner.
/// Operasyonel yazma işlemleri yalnız etkin çalışma şubesi üzerinden kabul edilir; seçili şube başlığı
/// bu işlemleri başka şubeye taşıyamaz.
/// </summary>
public class SubeBaglamiFilter : IAsyncActionFilter
{
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var saglayici = context.HttpContext.RequestServices;
        var subeSaglayici = saglayici.GetRequiredService<IAktifSubeSaglayici>();
        PersonelRes? personel = await saglayici.GetRequiredService<IAktifPersonelServisi>().GetirAsync();

        if (personel is null)
        {
            await next.Invoke();
            return;
        }

        // A null result means the staff member has no usable assigned branch; that makes
        // tumSubelerIstendi true below.
        var subeId = await PersonelSubesiAsync(personel.SubeId, subeSaglayici);
        var yetkiServisi = saglayici.GetRequiredService<IYetkiServisi>();
        var izinliSubeler = await yetkiServisi.IzinliSubelerAsync(personel.Rol, personel.RolTanimiId,
            subeId);
        var subeMuduru = personel.Rol == PersonelRol.SubeMuduru;
        var gecerliIstenenSube = await GecerliIstenenSubeAsync(context, subeSaglayici);

        // The rejection needs a valid requested branch, an assigned branch and an allow list
        // together; a null list sets no per-branch limit, so any existing branch may be requested.
        if (gecerliIstenenSube is not null && subeId is not null && izinliSubeler is not null
            && !izinliSubeler.Contains(gecerliIstenenSube.Value))
        {
            context.Result = Yasak("Bu şubenin verisini görme yetkiniz yok.");
            return;
        }

        // A requested branch is honoured only for staff who have an assigned branch.
        Guid? secilenSube = subeId is not null ? gecerliIstenenSube : null;
        // X-Tum-Subeler means every branch only when the allow list is null; with a list of two or
        // more branches it yields a multi-branch request limited to that list, e.g. branches A and
        // B.
        var tumSubelerIstendi = subeId is null || (izinliSubeler is null && TumSubelerIstendiMi(context));
        var cokluSubeIstendi = subeId is not null && izinliSubeler is not null
            && izinliSubeler.Count > 1 && TumSubelerIstendiMi(context);

        if (OperasyonelYazmaMi(context))
        {
            // Example: staff assigned to branch A who send X-Sube: B to a write on an operational
            // controller get 403, while X-Sube: A passes and is then cleared.
            if (secilenSube is not null && secilenSube != subeId)
            {
                context.Result = Yasak("Bu şubenin satış, ödeme ve kasa işlemleri yalnızca şubenin kendi cihazlarından yapılabilir.");
                return;
            }

            // Bu rota seçili şube verisini yazamaz; işlemler etkin şube üzerinden çalışır.
            secilenSube = null;
            tumSubelerIstendi = subeId is null;
            cokluSubeIstendi = false;
        }

        if (secilenSube is not null)
        {
            // For a selected branch, menu isolation is the inverse of whether that branch has its
            // own menu.
            var subeOzelMenuVar = await subeSaglayici.SubeOzelMenuMuAsync(secilenSube.Value);

            subeSaglayici.Ayarla(
                secilenSube,
                false,
                subeMuduru,
                !subeOzelMenuVar,
                null);

            await next.Invoke();
            return;
        }

        var temelSubeIzolasyonu = tumSubelerIstendi || cokluSubeIstendi || subeId is null;
        // The null-forgiving subeId! is evaluated only when temelSubeIzolasyonu is false, which
        // requires subeId to be non-null.
        var menuIzolasyonu = temelSubeIzolasyonu
            || await subeSaglayici.SubeOzelMenuMuAsync(subeId!.Value) == false;

        subeSaglayici.Ayarla(
            subeId,
            tumSubelerIstendi,
            subeMuduru,
            menuIzolasyonu,
            cokluSubeIstendi ? izinliSubeler : null);

        await next.Invoke();
    }

    private static async Task<Guid?> PersonelSubesiAsync(Guid subeId, IAktifSubeSaglayici subeSaglayici)
    {
        // An empty id means no assignment and is mapped to null without a lookup.
        if (subeId == Guid.Empty)
        {
            return null;
        }

        if (await subeSaglayici.SubeVarMiAsync(subeId))
        {
            return subeId;
        }

        // Personelin atandığı şube artık bulunamıyorsa işlemler varsayılan şubeye çevrilir.
        return await subeSaglayici.VarsayilanSubeIdGetirAsync();
    }

    private static async Task<Guid?> GecerliIstenenSubeAsync(ActionExecutingContext context, IAktifSubeSaglayici subeSaglayici)
    {
        var istenen = IstenenSube(context);

        // A header that parses to a branch that does not exist is treated as if no header were
        // sent.
        return istenen is not null && await subeSaglayici.SubeVarMiAsync(istenen.Value)
            ? istenen
            : null;
    }

    private static ObjectResult Yasak(string mesaj)
        => new(new ProblemDetails { Title = mesaj, Status = 403 }) { StatusCode = 403 };

    private static bool OperasyonelYazmaMi(ActionExecutingContext context)
    {
        // Methods listed in OkumaYontemleri are never writes, whatever the controller.
        if (SubeIzolasyonSabitleri.OkumaYontemleri.Contains(context.HttpContext.Request.Method))
        {
            return false;
        }

        return context.ActionDescriptor is ControllerActionDescriptor tanimlayici
            && SubeIzolasyonSabitleri.OperasyonelDenetleyiciler.Contains(tanimlayici.ControllerName);
    }

    private static Guid? IstenenSube(ActionExecutingContext context)
    {
        if (!Guid.TryParse(context.HttpContext.Request.Headers["X-Sube"].ToString(), out var subeId)
            || subeId == Guid.Empty)
        {
            return null;
        }

        return subeId;
    }

    private static bool TumSubelerIstendiMi(ActionExecutingContext context)
        => context.HttpContext.Request.Headers["X-Tum-Subeler"].ToString() == bool.TrueString;
}
