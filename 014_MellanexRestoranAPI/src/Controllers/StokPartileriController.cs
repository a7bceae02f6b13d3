/*
 * Routes four HTTP actions under api/StokPartileri to ISktTakipServisi, making one service call
 * per action and doing no other work. ASP.NET Core binds the query, route and body values, and
 * each action hands them to the service unchanged. Three actions return the service result through
 * MellanexResult. SktTara instead wraps its result in Ok, so it answers 200 whatever the scan
 * returns. The injected service is the only state, so the actions can be called in any order.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Stok;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action needs the Mellanex authentication scheme and the GelismisStok licence module.
/// StokMiktariGizle is applied to the whole controller, so it covers all four endpoints. Per-action
/// RolKisiti lists narrow access further.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok)]
[StokMiktariGizle]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class StokPartileriController : MellanexController
{
    /// <summary>
    /// Set once in the constructor and read by all four actions. The controller keeps nothing else
    /// between calls, so each response depends only on the bound inputs and this service.
    /// </summary>
    private readonly ISktTakipServisi _servis;
    /// <summary>
    /// ASP.NET Core resolves ISktTakipServisi from dependency injection when it builds the
    /// controller. For example, SktTakibi called with no query string passes tumunuGoster as false,
    /// its declared default.
    /// </summary>
    public StokPartileriController(ISktTakipServisi servis) => _servis = servis;

    /// <summary>SKT takibi</summary>
    [HttpGet("skt-takibi")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "SKT takibi", Menu = "StokHareketleri")]
    public async Task<ActionResult> SktTakibi([FromQuery] bool tumunuGoster = false)
        => MellanexResult(await _servis.TakipAsync(tumunuGoster));

    /// <summary>GS1 etiketini cozer</summary>
    [HttpGet("gs1")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "GS1 etiketi coz", Menu = "StokHareketleri")]
    public async Task<ActionResult> Gs1Coz([FromQuery] string kod)
        => MellanexResult(await _servis.Gs1CozAsync(kod));

    /// <summary>SKT uyarilarini tara</summary>
    [HttpPost("skt-tara")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "SKT taramasi baslat", Menu = "StokHareketleri")]
    public async Task<ActionResult> SktTara(CancellationToken jeton)
        => Ok(await _servis.UyarilariTaraAsync(jeton));

    /// <summary>Partinin konumunu degistir</summary>
    [HttpPost("{id:guid}/konum")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Parti konumu degistir", Menu = "StokHareketleri")]
    public async Task<ActionResult> KonumDegistir(Guid id, [FromBody] PartiKonumReq req)
        => MellanexResult(await _servis.KonumDegistirAsync(id, req));
}
