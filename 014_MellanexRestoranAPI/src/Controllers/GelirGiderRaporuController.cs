/*
 * Serves one manager-only report of income and expense between two dates, passing both dates to
 * RaporAsync and wrapping the outcome with MellanexResult. It carries an OzellikKisiti feature key
 * but, unlike the slip controllers, no ModulKisiti.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[OzellikKisiti("muhasebe.gelirgiderrapor")]
public class GelirGiderRaporuController : MellanexController
{
    private IGelirGiderRaporServisi _gelirGiderRaporServisi;

    public GelirGiderRaporuController(IGelirGiderRaporServisi servis)
    {
        _gelirGiderRaporServisi = servis;
    }

    #region Liste

    /// <summary>
    /// Both dates are forwarded as received; this method checks neither their order nor their time
    /// of day.
    /// </summary>
    [HttpGet]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Listele", ActionType = ActionType.Read, Menu = "GelirGiderRaporu")]
    public async Task<ActionResult> Rapor([FromQuery] DateTime baslangicTarihi, [FromQuery] DateTime bitisTarihi)
    {
        var result = await _gelirGiderRaporServisi.RaporAsync(baslangicTarihi, bitisTarihi);
        return MellanexResult(result);
    }

    #endregion
}
