/*
 * Gates controllers or actions on licence modules. The filter resolves the licence status service
 * from the request's services and lets the request through if any listed module is open. Otherwise
 * it sets a 403 result carrying the module-closed reason, which ends the pipeline before the
 * action runs.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Lisans;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Verilen lisans modüllerinden biri açık değilse istek 403 ile kesilir; diğer filtrelerden önce çalışır.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class ModulKisitiAttribute(params LisansModulu[] moduller) : Attribute, IAuthorizationFilter, IOrderedFilter
{
    public LisansModulu[] Moduller { get; } = moduller;

    public int Order => LisansSabitleri.ModulKapisiSirasi;

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        var lisansDurumu = context.HttpContext.RequestServices.GetRequiredService<LisansDurumServisi>();

        // With an empty module list Any is false, so every request is rejected.
        if (Moduller.Any(lisansDurumu.ModulAcikMi))
        {
            return;
        }

        var res = new MellanexResultDto();
        res.Set(HttpStatusCode.Forbidden, LisansSabitleri.NedenModulKapali);
        context.Result = new ObjectResult(res) { StatusCode = 403 };
    }
}
