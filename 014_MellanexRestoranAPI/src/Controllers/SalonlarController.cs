/*
 * Serves hall endpoints on top of MellanexCrudController, and each action is a one-line forward to
 * a base helper that uses the ISalonService. The class requires the licensed Restoran module and a
 * Mellanex login. List and get add nothing more, while every write adds
 * RolKisiti(PersonelRol.Yonetici).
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
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class SalonlarController(ISalonService servis) : MellanexCrudController<SalonReq, SalonRes, ISalonService>(servis)
{
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Salonlar")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<SalonRes> queryOptions) => ListeleAsync(queryOptions);

    /// <summary>
    /// The id is a Guid route value, so a malformed id fails model binding and [ApiController]
    /// returns 400 before GetirAsync runs.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Salonlar")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Salonlar")]
    public Task<ActionResult> Ekle([FromBody] SalonReq req) => EkleAsync(req);

    /// <summary>
    /// Bulk insert takes a JSON array at api/Salonlar/toplu and passes the whole list to
    /// TopluEkleAsync in one call. No per-item handling happens here.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Salonlar")]
    public Task<ActionResult> TopluEkle([FromBody] List<SalonReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Salonlar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SalonReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Salonlar")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
