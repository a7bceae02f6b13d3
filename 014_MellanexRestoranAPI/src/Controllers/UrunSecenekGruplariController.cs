/*
 * Serves product option groups over HTTP. The standard list, get, add, bulk add, update and delete
 * routes forward to MellanexCrudController helpers. One extra route lists the groups of a single
 * product by calling IUrunSecenekGrubuService directly. Every response comes from a base method,
 * either one of the CRUD helpers or MellanexResult. Read routes need only their
 * AuthorizeDefinition entries, while each write route also has RolKisiti(PersonelRol.Yonetici).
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
public class UrunSecenekGruplariController : MellanexCrudController<UrunSecenekGrubuReq, UrunSecenekGrubuRes, IUrunSecenekGrubuService>
{
    /// <summary>
    /// This is the same instance given to the base, kept with its specific interface type so
    /// UruneGore can call UrunGruplariniGetirAsync, which the generic helpers do not cover.
    /// </summary>
    private readonly IUrunSecenekGrubuService _grupServis;
    public UrunSecenekGruplariController(IUrunSecenekGrubuService servis) : base(servis) => _grupServis = servis;

    [HttpGet]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Reading, Definition = "Listele")]
    public Task<ActionResult> Listele(ODataQueryOptions<UrunSecenekGrubuRes> queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// A route value that is not a valid Guid is rejected with 400 by [ApiController] before
    /// GetirAsync is reached.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Reading, Definition = "Id ile getir")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// The route resolves to api/UrunSecenekGruplari/urune/{urunId}. Its two segments keep it apart
    /// from the single-segment "{id}" route. It carries the same Menu and Definition pair as
    /// Listele.
    /// </summary>
    [HttpGet("urune/{urunId}")]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Reading, Definition = "Listele")]
    public async Task<ActionResult> UruneGore([FromRoute] Guid urunId)
    {
        // The service result is passed unchanged to MellanexResult, which builds the HTTP
        // response.
        var res = await _grupServis.UrunGruplariniGetirAsync(urunId);
        return MellanexResult(res);
    }

    /// <summary>
    /// Ekle and TopluEkle differ only in body shape: Ekle takes one UrunSecenekGrubuReq, while
    /// TopluEkle takes a JSON array of them posted to the toplu route.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Writing, Definition = "Ekle")]
    public Task<ActionResult> Ekle([FromBody] UrunSecenekGrubuReq req)
        => EkleAsync(req);

    /// <summary>
    /// Secenek gruplarini toplu yukler.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
    public Task<ActionResult> TopluEkle([FromBody] List<UrunSecenekGrubuReq> istekler)
        => TopluEkleAsync(istekler);

    /// <summary>
    /// The route id and the body req are bound independently and forwarded together to
    /// GuncelleAsync.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Updating, Definition = "Güncelle")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UrunSecenekGrubuReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunSecenekGruplari", ActionType = ActionType.Deleting, Definition = "Sil")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
