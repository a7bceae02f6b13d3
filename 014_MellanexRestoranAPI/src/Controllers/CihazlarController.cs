/*
 * Serves Cihaz records over HTTP through list, single read, update and delete actions. Each action
 * is a one-line forward to the inherited MellanexCrudController helpers, which are bound to
 * ICihazService. Only update and delete add RolKisiti for PersonelRol.Yonetici.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// This controller has no module or feature restriction, so any user who passes the Mellanex scheme
/// can reach its reads.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class CihazlarController : MellanexCrudController<CihazReq, CihazRes, ICihazService>
{
    /// <summary>
    /// The service goes straight to the base class, where the inherited helpers use it. This
    /// controller keeps no state of its own.
    /// </summary>
    public CihazlarController(ICihazService servis) : base(servis)
    {
    }

    /// <summary>
    /// ODataQueryOptions is bound from the query string, so options such as $filter or $top reach
    /// ListeleAsync parsed against CihazRes.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Cihazlar")]
    public Task<ActionResult> Listele(ODataQueryOptions<CihazRes> queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// The route has no :guid constraint, so a segment that is not a Guid still matches. Model
    /// binding then fails, and [ApiController] turns that into a 400 response.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Cihazlar")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// Update and delete carry RolKisiti; the two GET actions are the only ones here without it.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Cihazlar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] CihazReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Cihazlar")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
