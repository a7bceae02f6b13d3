/*
 * Maps HTTP routes for CekSenetReq and CekSenetRes onto the generic handlers of
 * MellanexCrudController, plus one extra route that changes a record's Durum through
 * ICekSenetServisi. Besides authentication, the class carries ModulKisiti(LisansModulu.Finans) and
 * OzellikKisiti("finans.ceksenet"). Every write route, including the status change, is marked
 * RolKisiti(PersonelRol.Yonetici), while reads need only AuthorizeDefinition.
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
[ModulKisiti(LisansModulu.Finans)]
[OzellikKisiti("finans.ceksenet")]
public class CekSenetlerController : MellanexCrudController<CekSenetReq, CekSenetRes, ICekSenetServisi>
{
    /// <summary>
    /// Assigned in the constructor from the same instance handed to the base class, and read only
    /// by DurumGuncelle.
    /// </summary>
    private ICekSenetServisi _cekSenetServisi;
    public CekSenetlerController(ICekSenetServisi servis) : base(servis) => _cekSenetServisi = servis;
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "CekSenetler")]
    public Task<ActionResult> Listele(ODataQueryOptions<CekSenetRes> queryOptions)
    {
        // OData options are passed through unchanged to the base listing.
        return ListeleAsync(queryOptions);
    }

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "CekSenetler")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "CekSenetler")]
    public Task<ActionResult> Ekle([FromBody] CekSenetReq req)
    {
        return EkleAsync(req);
    }

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "CekSenetler")]
    public Task<ActionResult> TopluEkle([FromBody] List<CekSenetReq> istekler)
    {
        // The whole list goes to the base bulk handler in one call.
        return TopluEkleAsync(istekler);
    }

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "CekSenetler")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] CekSenetReq req)
    {
        // The route id and the body go separately to the base update handler.
        return GuncelleAsync(id, req);
    }

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "CekSenetler")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }

    /// <summary>
    /// POST on {id}/durum sits beside PUT {id}, so a status change doesn't need a full CekSenetReq
    /// body.
    /// </summary>
    [HttpPost("{id}/durum")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "CekSenetler")]
    public async Task<ActionResult> DurumGuncelle([FromRoute] Guid id, [FromBody] CekSenetDurumReq req)
    {
        // Only the route id and req.Durum reach the service, so any other fields in the body are
        // ignored; the service's result is wrapped as returned.
        var sonuc = await _cekSenetServisi.DurumGuncelleAsync(id, req.Durum);
        return MellanexResult(sonuc);
    }
}
