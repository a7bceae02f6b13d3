/*
 * Reads the Mobil Köprü state and submits a registration request. Both calls go straight to
 * IMobilKopruServisi and are wrapped with MellanexResult. The class-level ModulKisiti names
 * LisansModulu.Finans and LisansModulu.Boss. Both endpoints additionally carry
 * RolKisiti(PersonelRol.Yonetici) and an AuthorizeDefinition under the MobilKopru menu.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Mobil Köprü durum REST ucu.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Finans, LisansModulu.Boss)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MobilKopruController : Mellanex.Library.Core.API.Controllers.Common.MellanexController {
    /// <summary>
    /// This field is set once in the constructor and shared by both endpoints; nothing else writes
    /// to it.
    /// </summary>
    IMobilKopruServisi su;

    public MobilKopruController(IMobilKopruServisi servis) {
        su = servis;
    }

    [HttpGet("durum")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MobilKopru")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> Durum() {
        var obj = await su.DurumAsync();
        return MellanexResult(obj);
    }

    /// <summary>
    /// The MobilKopruKayitReq body goes to KaydolAsync unchanged, and this controller does no
    /// checks of its own on it.
    /// </summary>
    [HttpPost("kayit")]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Kopru kaydi", Menu = "MobilKopru")]
    [RolKisiti(PersonelRol.Yonetici)]
    public async Task<ActionResult> Kaydol([FromBody] MobilKopruKayitReq req) {
        var obj = await su.KaydolAsync(req);
        return MellanexResult(obj);
    }
}
