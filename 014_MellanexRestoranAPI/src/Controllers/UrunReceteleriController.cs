/*
 * Exposes product recipe records over HTTP as thin wrappers. Each route forwards to the matching
 * protected helper of MellanexCrudController, which works through the injected IUrunReceteService.
 * Reads take OData query options or a route Guid, and writes take UrunReceteReq bodies, either
 * singly or as a list.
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
using LisansModulu = Mellanex.Restoran.Domain.Enums.LisansModulu;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// ModulKisiti is placed at class level here, so it sits over every action below. The other
/// controllers in this document have no such attribute. LisansModulu resolves through the alias to
/// the Domain.Enums type declared above.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class UrunReceteleriController : MellanexCrudController<UrunReceteReq, UrunReceteRes, IUrunReceteService>
{
    /// <summary>
    /// The service is handed only to the base, since no action in this class calls it directly.
    /// </summary>
    public UrunReceteleriController(IUrunReceteService servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Reading, Definition = "Listele")]
    public Task<ActionResult> Listele(ODataQueryOptions<UrunReceteRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// Each of the four write actions (Ekle, TopluEkle, Guncelle, Sil) carries
    /// RolKisiti(PersonelRol.Yonetici), while the two reads carry only AuthorizeDefinition.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Writing, Definition = "Ekle")]
    public Task<ActionResult> Ekle([FromBody] UrunReceteReq req) => EkleAsync(req);

    /// <summary>
    /// Receteleri toplu yukler.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
    public Task<ActionResult> TopluEkle([FromBody] List<UrunReceteReq> istekler) => TopluEkleAsync(istekler);

    /// <summary>
    /// The id is bound from the route and req from the body, and both are passed unchanged to
    /// GuncelleAsync.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UrunReceteReq req) => GuncelleAsync(id, req);

    /// <summary>
    /// A route value that is not a valid Guid fails model binding, and [ApiController] turns that
    /// into a 400 response before SilAsync runs.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "UrunReceteleri", ActionType = ActionType.Deleting, Definition = "Sil")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
