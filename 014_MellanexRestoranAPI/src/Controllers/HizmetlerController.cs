/*
 * Exposes the service catalogue through the generic CRUD helpers of MellanexCrudController, with
 * each action delegating in one line to the matching inherited method backed by IHizmetServisi.
 * Unlike HesapPlanlariController and KasaHareketlerController, it carries no module or feature
 * constraint. The only class-wide gate is therefore the Mellanex authentication scheme, written
 * here with its full namespace. Listing and fetching by id are open to any authenticated caller;
 * adding, bulk adding, updating and deleting are restricted to Yonetici.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.AspNetCore.Authorization;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Microsoft.AspNetCore.Authorization.Authorize(AuthenticationSchemes = "Mellanex")]
public class HizmetlerController : MellanexCrudController<HizmetReq, HizmetRes, IHizmetServisi>
{
    /// <summary>
    /// Passing the service to base is all the wiring this class needs; the inherited helpers use
    /// that instance.
    /// </summary>
    public HizmetlerController(IHizmetServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Listele", ActionType = ActionType.Reading)]
    public Task<ActionResult> Listele(ODataQueryOptions<HizmetRes> queryOptions) => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Id ile getir", ActionType = ActionType.Reading)]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> Ekle([FromBody] HizmetReq req) => EkleAsync(req);

    /// <summary>
    /// The bulk route takes a JSON array of HizmetReq, and the whole list is handed to
    /// TopluEkleAsync in a single call.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Toplu ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> TopluEkle([FromBody] List<HizmetReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Güncelle", ActionType = ActionType.Updating)]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] HizmetReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.Hizmetler), Definition = "Sil", ActionType = ActionType.Deleting)]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
