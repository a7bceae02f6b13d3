/*
 * Maps HTTP routes for CariGrupReq and CariGrupRes onto the generic handlers of
 * MellanexCrudController, which does the work through the injected ICariGrupServisi. Each action
 * is a one-line delegation to an inherited *Async helper. Reads carry only AuthorizeDefinition,
 * while all four write routes (add, bulk add, update, delete) are also marked
 * RolKisiti(PersonelRol.Yonetici).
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
public class CariGruplariController : MellanexCrudController<CariGrupReq, CariGrupRes, ICariGrupServisi>
{
    /// <summary>
    /// The service goes only to the base class, whose helpers use it; this controller keeps no
    /// field of its own.
    /// </summary>
    public CariGruplariController(ICariGrupServisi servis) : base(servis)
    {
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "CariGruplari")]
    public Task<ActionResult> Listele(ODataQueryOptions<CariGrupRes> queryOptions)
    {
        // Options parsed from the OData query string are passed unchanged to the base listing.
        return ListeleAsync(queryOptions);
    }

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "CariGruplari")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "CariGruplari")]
    public Task<ActionResult> Ekle([FromBody] CariGrupReq req)
    {
        return EkleAsync(req);
    }

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "CariGruplari")]
    public Task<ActionResult> TopluEkle([FromBody] List<CariGrupReq> istekler)
    {
        // The whole list goes to the base bulk handler in one call, so behaviour on an empty list
        // is decided there.
        return TopluEkleAsync(istekler);
    }

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "CariGruplari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] CariGrupReq req)
    {
        // The route id and the body are passed separately, so any check that they refer to the
        // same record is left to the base handler.
        return GuncelleAsync(id, req);
    }

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "CariGruplari")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }
}
