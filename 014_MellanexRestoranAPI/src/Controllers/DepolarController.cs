/*
 * Exposes Depo records through list, read, add, bulk add, update and delete actions, each
 * forwarding to the matching MellanexCrudController helper over IDepoServisi. Access is scoped at
 * class level by a license module rather than by a feature key. Every write adds RolKisiti for
 * PersonelRol.Yonetici.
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
/// ModulKisiti with LisansModulu.Muhasebe sits on the class, so it covers every action, reads
/// included. Unlike the Demirbas controllers, no OzellikKisiti key is set here.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Muhasebe)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class DepolarController : MellanexCrudController<DepoReq, DepoRes, IDepoServisi>
{
    public DepolarController(IDepoServisi servis) : base(servis) { }

    /// <summary>
    /// Query options arrive from the query string and are parsed against DepoRes before
    /// ListeleAsync applies them.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Depolar")]
    public Task<ActionResult> Listele(ODataQueryOptions<DepoRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Depolar")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Depolar")]
    public Task<ActionResult> Ekle([FromBody] DepoReq req)
        => EkleAsync(req);

    /// <summary>
    /// Bulk add binds the whole JSON array to one list and hands it to TopluEkleAsync in a single
    /// call. The toplu segment keeps this route apart from Ekle.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Depolar")]
    public Task<ActionResult> TopluEkle([FromBody] List<DepoReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Depolar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] DepoReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// Delete carries the same RolKisiti as update and both add actions; only the two GET actions
    /// are without it.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Depolar")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
