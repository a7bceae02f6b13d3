/*
 * Exposes Demirbas records through list, read, add, bulk add, update and delete actions that
 * forward to MellanexCrudController helpers. One more action fetches an amortisman schedule for a
 * single record. That action alone calls IDemirbasServisi directly and builds its own response,
 * while the others leave both to the base class.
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
/// The class-level OzellikKisiti key muhasebe.demirbas applies to every action, and one action
/// below adds a second key of its own.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[OzellikKisiti("muhasebe.demirbas")]
public class DemirbaslarController : MellanexCrudController<DemirbasReq, DemirbasRes, IDemirbasServisi>
{
    public DemirbaslarController(IDemirbasServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Demirbaslar")]
    public Task<ActionResult> Listele(ODataQueryOptions<DemirbasRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Demirbaslar")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// This route stacks two OzellikKisiti keys: the class-level muhasebe.demirbas and its own
    /// muhasebe.demirbas.amortisman. It reuses the Id ile getir definition and Demirbaslar menu of
    /// Getir, so both actions are recorded under the same values.
    /// </summary>
    [HttpGet("{id}/amortisman")]
    [OzellikKisiti("muhasebe.demirbas.amortisman")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Demirbaslar")]
    public async Task<ActionResult> Amortisman([FromRoute] Guid id)
    {
        // _servis is the service instance held by the base class. AmortismanCizelgesiAsync belongs
        // to IDemirbasServisi rather than to the generic helpers, so this action awaits it
        // directly.
        var tablo = await _servis.AmortismanCizelgesiAsync(id);
        // A null schedule becomes 404 Not Found; any non-null value is returned as is with 200 OK.
        return tablo is not null ? Ok(tablo) : NotFound();
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Demirbaslar")]
    public Task<ActionResult> Ekle([FromBody] DemirbasReq req)
        => EkleAsync(req);

    /// <summary>
    /// The literal toplu segment separates bulk add from single add on the same POST verb, and the
    /// whole array goes to TopluEkleAsync in one call.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Demirbaslar")]
    public Task<ActionResult> TopluEkle([FromBody] List<DemirbasReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Demirbaslar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] DemirbasReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// Delete carries the same RolKisiti as update and both add actions; only the three GET actions
    /// are without it.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Demirbaslar")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
