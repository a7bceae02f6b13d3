/*
 * Serves CRUD endpoints for MusteriTurleri by delegating every action to the helpers of the
 * generic MellanexCrudController base. The base is closed over the request DTO, the response DTO
 * and IMusteriTuruService. Each action only adds its route and authorization attributes and
 * forwards its arguments. Unlike the accounting controller, the class-level attributes here carry
 * no license-module or feature restriction.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MusteriTurleriController : MellanexCrudController<
    MusteriTuruReq, MusteriTuruRes, IMusteriTuruService>
{
    /// <summary>
    /// The service is handed to the base class. This controller keeps no reference of its own.
    /// </summary>
    public MusteriTurleriController(IMusteriTuruService servis) : base(servis) { }

    /// <summary>
    /// The OData options are typed against MusteriTuruRes, so query fields name response
    /// properties.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MusteriTurleri")]
    public Task<ActionResult> Listele(ODataQueryOptions<MusteriTuruRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "MusteriTurleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    /// <summary>
    /// Writing, updating and deleting all require the Yonetici role, while the two reads only need
    /// the class-level sign-in.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "MusteriTurleri")]
    public Task<ActionResult> Ekle([FromBody] MusteriTuruReq req) => EkleAsync(req);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "MusteriTurleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MusteriTuruReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "MusteriTurleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
