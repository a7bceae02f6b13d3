/*
 * Takes a YetkiOnayReq from the body, passes it to IYetkiOnayServisi.OnayUretAsync and returns the
 * result through MellanexResult. The action has no RolKisiti or other filter attribute, so only
 * the class-level authentication scheme applies here.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class YetkiOnaylariController : MellanexController
{
    private readonly IYetkiOnayServisi servis;

    public YetkiOnaylariController(IYetkiOnayServisi servis)
    {
        this.servis = servis;
    }

    [HttpPost]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Yönetici onayı", Menu = "Yetkiler")]
    public async Task<ActionResult> Onayla([FromBody] YetkiOnayReq istek)
    {
        // Any validation of the request happens in the service, since the action forwards it
        // untouched.
        var s = await servis.OnayUretAsync(istek);
        return MellanexResult(s);
    }
}
