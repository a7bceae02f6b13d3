/*
 * Exposes DemirbasSayimi records through list, single read, add, bulk add, update and delete
 * actions. Each action forwards to the matching MellanexCrudController helper over
 * IDemirbasSayimiServisi. Reads need only the authentication scheme and the class-level feature
 * key, while every write also carries RolKisiti for PersonelRol.Yonetici.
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
/// OzellikKisiti sits on the class, so its muhasebe.demirbassayim key applies to every action
/// below, reads included, alongside the Mellanex authentication scheme.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[OzellikKisiti("muhasebe.demirbassayim")]
public class DemirbasSayimlariController : MellanexCrudController<DemirbasSayimiReq, DemirbasSayimiRes, IDemirbasSayimiServisi>
{
    public DemirbasSayimlariController(IDemirbasSayimiServisi servis) : base(servis) { }

    /// <summary>
    /// Query options come from the query string and are parsed against DemirbasSayimiRes before
    /// ListeleAsync applies them.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> Listele(ODataQueryOptions<DemirbasSayimiRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// Add and bulk add share the POST verb; only the literal toplu segment sends a request to
    /// TopluEkle instead of Ekle.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> Ekle([FromBody] DemirbasSayimiReq req)
        => EkleAsync(req);

    /// <summary>
    /// The whole JSON array binds to one list and reaches TopluEkleAsync in a single call, so an
    /// array of three requests is one HTTP call, not three.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> TopluEkle([FromBody] List<DemirbasSayimiReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] DemirbasSayimiReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// Like every write here, deletion carries RolKisiti; the two GET actions are the only ones
    /// without it.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "DemirbasSayimlari")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
