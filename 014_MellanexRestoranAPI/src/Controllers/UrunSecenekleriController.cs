/*
 * Handles individual product options over HTTP, in the same layout as the option-group controller.
 * Generic list, get, add, bulk add, update and delete actions forward to MellanexCrudController
 * helpers. The urune/{urunId} route fetches one product's options through IUrunSecenekService and
 * wraps the result with MellanexResult. Reads need only their AuthorizeDefinition entries, while
 * each write also has RolKisiti(PersonelRol.Yonetici).
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class UrunSecenekleriController : MellanexCrudController<UrunSecenekReq, UrunSecenekRes, IUrunSecenekService>
{
    /// <summary>
    /// This is the same instance passed to the base, held here with its specific interface type so
    /// UruneGore can reach UrunSecenekleriniGetirAsync.
    /// </summary>
    private readonly IUrunSecenekService _secenekServis;
    public UrunSecenekleriController(IUrunSecenekService servis) : base(servis) => _secenekServis = servis;

    /// <summary>
    /// OData binds queryOptions from the request's query string, so filtering, ordering and paging
    /// arrive as $filter, $orderby, $top and $skip parameters rather than as route values.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Reading, Definition = "Listele")]
    public Task<ActionResult> Listele(ODataQueryOptions<UrunSecenekRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// This route matches only a path with the literal urune segment followed by one more segment,
    /// so it never collides with "{id}". Its AuthorizeDefinition repeats the Menu and Definition of
    /// Listele.
    /// </summary>
    [HttpGet("urune/{urunId}")]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Reading, Definition = "Listele")]
    public async Task<ActionResult> UruneGore([FromRoute] Guid urunId)
    {
        // A malformed urunId never reaches this line, because [ApiController] answers with 400
        // first. A valid one is passed as bound.
        var res = await _secenekServis.UrunSecenekleriniGetirAsync(urunId);
        return MellanexResult(res);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Writing, Definition = "Ekle")]
    public Task<ActionResult> Ekle([FromBody] UrunSecenekReq req)
        => EkleAsync(req);

    /// <summary>
    /// Secenekleri toplu yukler.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
    public Task<ActionResult> TopluEkle([FromBody] List<UrunSecenekReq> istekler)
        => TopluEkleAsync(istekler);

    /// <summary>
    /// The route id and the body req are bound independently and forwarded together to
    /// GuncelleAsync.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UrunSecenekReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekleri", ActionType = ActionType.Deleting, Definition = "Sil")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
