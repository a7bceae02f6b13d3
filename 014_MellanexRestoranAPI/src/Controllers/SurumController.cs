/*
 * Serves version information and update control for the restaurant API. There are three endpoints:
 * read the version status, start an update, and read the update's progress. Each one forwards
 * straight to ISurumServisi and wraps the service's result with MellanexResult. Callers must pass
 * the Mellanex authentication scheme and hold the Yonetici role on every route.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class SurumController : MellanexController
{
    /// <summary>
    /// Holds the injected version service; all three actions use this one instance and no other
    /// state.
    /// </summary>
    readonly ISurumServisi _servis;

    public SurumController(ISurumServisi servis)
    {
        _servis = servis;
    }


    [HttpGet("durum")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Surum")]
    [RolKisiti(Domain.Enums.PersonelRol.Yonetici)]
    public async Task<ActionResult> Durum()
    {
        var sonuc = await _servis.DurumAsync();

        return MellanexResult(sonuc);
    }

    [HttpPost("guncelle")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Güncelle", Menu = "Surum")]
    [RolKisiti(Domain.Enums.PersonelRol.Yonetici)]
    public async Task<ActionResult> Guncelle()
    {
        // The POST carries no body, so the service alone decides what the update starts from.
        var sonuc = await _servis.GuncellemeyiBaslatAsync();

        return MellanexResult(sonuc);
    }

    [HttpGet("guncelleme-durumu")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Surum")]
    [RolKisiti(Domain.Enums.PersonelRol.Yonetici)]
    public ActionResult GuncellemeDurumu()
    {
        // Unlike the other two actions this is not awaited and returns ActionResult directly, so
        // the service call runs synchronously on the request thread.
        var sonuc = _servis.GuncellemeDurumu();

        return MellanexResult(sonuc);
    }
}
