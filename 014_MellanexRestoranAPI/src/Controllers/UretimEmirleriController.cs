/*
 * Exposes production orders under api/UretimEmirleri, mostly by forwarding to the generic helpers
 * of MellanexCrudController, with Stok module and "stok.uretim" feature requirements at class
 * level. Beyond list, get, add, update and delete, it adds a bulk add and a completion action.
 * Every write action, completion included, carries RolKisiti with PersonelRol.Yonetici, while the
 * two reads carry none.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Query;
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
[Authorize(AuthenticationSchemes="Mellanex")]
[ModulKisiti(LisansModulu.Stok)]
[OzellikKisiti("stok.uretim")]
public class UretimEmirleriController : MellanexCrudController<UretimEmriReq, UretimEmriRes, IUretimEmriServisi>
{
    /// <summary>
    /// Passes the service to the base, which exposes it as _servis so that Tamamla can reach
    /// TamamlaAsync.
    /// </summary>
    public UretimEmirleriController(IUretimEmriServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "UretimEmirleri")]
    public Task<ActionResult> Listele(ODataQueryOptions<UretimEmriRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "UretimEmirleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "UretimEmirleri")]
    public Task<ActionResult> Ekle([FromBody] UretimEmriReq req)
        => EkleAsync(req);

    /// <summary>
    /// The whole list arrives in one body and goes to TopluEkleAsync in a single call. It is
    /// checked under its own "Toplu ekle" definition rather than "Ekle".
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "UretimEmirleri")]
    public Task<ActionResult> TopluEkle([FromBody] List<UretimEmriReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "UretimEmirleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UretimEmriReq req)
        => GuncelleAsync(id, req);

    /// <summary>Uretim emrini tamamlar.</summary>
    [HttpPost("{id}/tamamla")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
        ActionType = Mellanex.Auth.Application.Enums.ActionType.Updating,
        Definition = "Güncelle", Menu = "UretimEmirleri")]
    public async Task<ActionResult> Tamamla([FromRoute] Guid id)
    {
        // Completion is not part of the generic base, so it calls the typed service held by the
        // base directly. The result goes through MellanexResult like the other actions. Permission
        // is checked against the same update definition as Guncelle.
        var sonuc = await _servis.TamamlaAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Deletion uses its own Deleting definition, separate from the Updating "Güncelle" definition
    /// that Guncelle and Tamamla share.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "UretimEmirleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
