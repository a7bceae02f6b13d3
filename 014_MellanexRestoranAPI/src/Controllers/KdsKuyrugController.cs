/*
 * Exposes the kitchen display queue: a full OData listing, a per-station queue, and actions that
 * move an item to started, ready or delivered or change its priority. Each action forwards its
 * route id, plus a body where there is one, to one IKdsServisi method and returns the result
 * through MellanexResult. The controller does not check which step an item is already in. State
 * changes are limited by RolKisiti to Yonetici and Mutfak, and Garson is added only for delivery.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class KdsKuyrugController : MellanexController
{
    /// <summary>
    /// The only dependency, assigned in the constructor and used by all six actions.
    /// </summary>
    private readonly IKdsServisi _kdsServisi;

    public KdsKuyrugController(IKdsServisi kdsServisi)
    {
        _kdsServisi = kdsServisi;
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "KdsKuyrugu")]
    public async Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<KdsKuyrukRes> queryOptions)
    {
        var sonuc = await _kdsServisi.GetAllAsync(queryOptions);
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [Route("istasyon/{istasyonId}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Istasyon kuyrugunu listele", Menu = "KdsKuyrugu")]
    public async Task<ActionResult> IstasyonKuyrugu([FromRoute] Guid istasyonId)
    {
        // The station id is a route Guid; unlike Listele, this action takes no OData options, so
        // its shape is set by the service call alone.
        var sonuc = await _kdsServisi.IstasyonKuyrugunuGetirAsync(istasyonId);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/hazirlamaya-basla")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Mutfak)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Hazirlamaya basla", Menu = "KdsKuyrugu")]
    public async Task<ActionResult> HazirlamayaBasla([FromRoute] Guid id)
    {
        // The item id in the route identifies the queue entry; no body is read.
        var sonuc = await _kdsServisi.HazirlamayaBaslaAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/hazirlandi")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Mutfak)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Hazir olarak isaretle", Menu = "KdsKuyrugu")]
    public async Task<ActionResult> Hazirlandi([FromRoute] Guid id)
    {
        var sonuc = await _kdsServisi.HazirlandiAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/teslim-et")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Mutfak, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Teslim et", Menu = "KdsTeslimi")]
    public async Task<ActionResult> TeslimEt([FromRoute] Guid id)
    {
        // Garson is allowed here as well, and the AuthorizeDefinition uses the KdsTeslimi menu
        // rather than KdsKuyrugu, so delivery permission is defined separately from the rest of
        // the queue.
        var sonuc = await _kdsServisi.TeslimEtAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPut("{id}/oncelik")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Mutfak)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "KdsKuyrugu")]
    public async Task<ActionResult> OncelikDegistir([FromRoute] Guid id, [FromBody] KdsOncelikReq req)
    {
        // The new priority arrives in the body as KdsOncelikReq, while the item is chosen by the
        // route id.
        var sonuc = await _kdsServisi.OncelikDegistirAsync(id, req);
        return MellanexResult(sonuc);
    }
}
