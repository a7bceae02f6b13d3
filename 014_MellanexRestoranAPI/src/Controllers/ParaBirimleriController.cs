/*
 * Exposes currency CRUD by forwarding every action to the shared MellanexCrudController helpers,
 * which work through the injected currency service. Any authenticated caller can list or fetch.
 * Adding, bulk adding, updating and deleting also carry RolKisiti with the Yonetici role.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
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
public class ParaBirimleriController : MellanexCrudController<ParaBirimiReq, ParaBirimiRes, IParaBirimiServisi>
{
    public ParaBirimleriController(IParaBirimiServisi servis) : base(servis)
    {
    }

    /// <summary>
    /// The OData options are bound from the query string and handed on untouched, so filtering,
    /// ordering and paging are whatever the base helper applies.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "ParaBirimleri")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<ParaBirimiRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "ParaBirimleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "ParaBirimleri")]
    public Task<ActionResult> Ekle([FromBody] ParaBirimiReq req)
        => EkleAsync(req);

    /// <summary>
    /// Takes a JSON array, where each element has the same shape as a single add request.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "ParaBirimleri")]
    public Task<ActionResult> TopluEkle([FromBody] List<ParaBirimiReq> istekler)
        => TopluEkleAsync(istekler);

    /// <summary>
    /// The id comes from the route and the body from JSON, and both are passed to the base helper
    /// together.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "ParaBirimleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] ParaBirimiReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "ParaBirimleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
