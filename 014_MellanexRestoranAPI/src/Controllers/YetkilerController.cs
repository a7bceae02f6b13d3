/*
 * Serves permission data: the caller's own permissions, the full permission map, and saving
 * permissions per role. Each action calls one IYetkiServisi method and wraps the result with
 * MellanexResult. Harita and RolKaydet name Yonetici in RolKisiti, while Benim has none.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class YetkilerController : MellanexController
{
    private readonly IYetkiServisi servis;

    public YetkilerController(IYetkiServisi servis)
    {
        this.servis = servis;
    }

    /// <summary>
    /// YetkiDenetimiDisi is on this action only. BenimYetkilerimAsync gets no user argument from
    /// here, so this action passes nothing about who is asking.
    /// </summary>
    [HttpGet("benim")]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Yetkiler")]
    public async Task<ActionResult> Benim()
    {
        var s = await servis.BenimYetkilerimAsync();
        return MellanexResult(s);
    }

    [HttpGet("harita")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Yetkiler")]
    public async Task<ActionResult> Harita()
    {
        var s = await servis.HaritaGetirAsync();
        return MellanexResult(s);
    }

    /// <summary>
    /// The RolYetkiKaydetReq body goes to RolYetkileriniKaydetAsync unchecked, and the status sent
    /// back comes from the service result.
    /// </summary>
    [HttpPut("rol")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Yetkiler")]
    public async Task<ActionResult> RolKaydet([FromBody] RolYetkiKaydetReq req)
    {
        var s = await servis.RolYetkileriniKaydetAsync(req);
        return MellanexResult(s);
    }
}
