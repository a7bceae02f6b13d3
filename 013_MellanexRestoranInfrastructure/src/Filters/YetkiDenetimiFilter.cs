/*
 * Checks, before an action runs, that the active staff member may perform it. Non-controller
 * actions, anonymous endpoints, opted-out and self-checking actions, and actions without an
 * AuthorizeDefinitionAttribute pass unchecked. Otherwise the attribute's menu and action type are
 * resolved to a permission code: if a code exists and the staff member's role has permission rows,
 * IYetkiServisi decides, and if not, RolKisitiAttribute decides. Failures end in 403 with a
 * MellanexResultDto.
 */
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Mellanex.Library.DTO.Common;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Eylemin üzerindeki AuthorizeDefinitionAttribute'tan yetki kataloğu yoluyla yetki kodunu çözer ve
/// aktif personelin rolünün o koda yetkili olup olmadığını denetler. Yetkisiz isteklere 403 döner.
/// <para>
/// Anonim eylemler, YetkiDenetimiDisiAttribute ya da IslemYetkisiAttribute taşıyanlar denetlenmez.
/// Rol için hiç yetki satırı yoksa ya da kod çözülemezse RolKisitiAttribute'a bakılır.
/// </para>
/// </summary>
public class YetkiDenetimiFilter : IAsyncAuthorizationFilter
{
    public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
    {
        if (context.ActionDescriptor is not ControllerActionDescriptor tanimlayici)
        {
            return;
        }

        if (AnonimMi(context))
        {
            return;
        }

        if (DenetimDisiMi(tanimlayici))
        {
            return;
        }

        if (IslemYetkisiTasiyorMu(tanimlayici))
        {
            return;
        }

        var tanim = UcTanimi(tanimlayici);

        if (tanim is null)
        {
            return;
        }

        var personelServisi = context.HttpContext.RequestServices.GetRequiredService<IAktifPersonelServisi>();
        var personel = await personelServisi.GetirAsync();

        if (personel is null)
        {
            // A missing staff member is let through only while no staff record exists at all; once
            // any exists, the request is rejected.
            if (!await personelServisi.KayitliPersonelVarMiAsync())
            {
                return;
            }

            Reddet(context, "Personel bulunamadı.");
            return;
        }

        if (await YetkiliMiAsync(context, tanimlayici, tanim, personel.Rol, personel.RolTanimiId))
        {
            return;
        }

        Reddet(context, "Bu işlem için yetkiniz yok. Yöneticinizden rolünüze yetki tanımlamasını isteyin.");
    }

    private static bool AnonimMi(AuthorizationFilterContext context)
        => context.ActionDescriptor.EndpointMetadata.OfType<IAllowAnonymous>().Any();

    private static bool DenetimDisiMi(ControllerActionDescriptor tanimlayici)
        => tanimlayici.MethodInfo.GetCustomAttributes(typeof(YetkiDenetimiDisiAttribute), inherit: true).Length > 0
            || tanimlayici.ControllerTypeInfo.GetCustomAttributes(typeof(YetkiDenetimiDisiAttribute), inherit: true).Length > 0;

    private static bool IslemYetkisiTasiyorMu(ControllerActionDescriptor tanimlayici)
        => tanimlayici.MethodInfo.GetCustomAttributes(
                typeof(IslemYetkisiAttribute), inherit: true).Length > 0;

    private static AuthorizeDefinitionAttribute? UcTanimi(ControllerActionDescriptor tanimlayici)
        => tanimlayici.MethodInfo
            .GetCustomAttributes(typeof(AuthorizeDefinitionAttribute), inherit: false)
            .OfType<AuthorizeDefinitionAttribute>()
            .FirstOrDefault();

    private static async Task<bool> YetkiliMiAsync(
        AuthorizationFilterContext context,
        ControllerActionDescriptor tanimlayici,
        AuthorizeDefinitionAttribute tanim,
        PersonelRol rol,
        Guid? rolTanimiId)
    {
        var kisit = tanimlayici.MethodInfo
            .GetCustomAttributes(typeof(RolKisitiAttribute), inherit: false)
            .OfType<RolKisitiAttribute>()
            .FirstOrDefault();

        // GetService is used instead of GetRequiredService: without a registered catalog the code
        // stays null and the role restriction decides.
        var katalog = context.HttpContext.RequestServices.GetService<IYetkiKatalogu>();
        var kod = katalog?.KodCoz(tanim.Menu, tanim.ActionType.ToString());

        // Üst rol sayılan personel, rol kısıtında yönetici gibi değerlendirilir.
        var ustRolMu = await context.HttpContext.RequestServices
            .GetRequiredService<IKurulumTuruKaynagi>().UstRolMuAsync(rol);
        // The mapped role is used only for the RolKisitiAttribute check; the permission service
        // below receives the original role.
        var etkinRol = ustRolMu ? PersonelRol.Yonetici : rol;

        if (kod is null)
        {
            return KisitGecerMi(kisit, etkinRol);
        }

        var yetkiServisi = context.HttpContext.RequestServices.GetRequiredService<IYetkiServisi>();

        // A role with no permission rows falls back to the restriction, so an action without
        // RolKisitiAttribute is then allowed.
        if (!await YetkiSatiriVarMiAsync(yetkiServisi, rol, rolTanimiId))
        {
            return KisitGecerMi(kisit, etkinRol);
        }

        return await yetkiServisi.PersonelYetkiliMiAsync(rol, rolTanimiId, kod);
    }

    /// <summary>
    /// Personelin rol tanımı ya da rolü için en az bir yetki satırı tanımlanmış mı.
    /// </summary>
    private static async Task<bool> YetkiSatiriVarMiAsync(
        IYetkiServisi yetkiServisi,
        PersonelRol rol,
        Guid? rolTanimiId)
    {
        // Rows on the role definition are enough; a definition with zero rows falls through to
        // whether the base role is defined.
        if (rolTanimiId is not null && (await yetkiServisi.RolTanimiYetkileriAsync(rolTanimiId.Value)).Count > 0)
        {
            return true;
        }

        return await yetkiServisi.RolTanimliMiAsync(rol);
    }

    private static bool KisitGecerMi(RolKisitiAttribute? kisit, PersonelRol rol)
        => kisit is null || kisit.Roller.Contains(rol);

    private static void Reddet(AuthorizationFilterContext context, string mesaj)
    {
        var res = new MellanexResultDto();
        res.Set(HttpStatusCode.Forbidden, mesaj);
        context.Result = new ObjectResult(res) { StatusCode = 403 };
    }
}
