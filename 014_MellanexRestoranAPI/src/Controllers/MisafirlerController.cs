/*
 * Exposes guest records through list, get, single add, bulk add, update and delete endpoints. Each
 * endpoint is a one-line call into the matching MellanexCrudController helper, backed by the
 * injected IMisafirServisi. Listele and Getir carry only an AuthorizeDefinition under the
 * Misafirler menu. The write endpoints also carry RolKisiti: Ekle and Guncelle list both Yonetici
 * and Garson, while TopluEkle and Sil list only Yonetici.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Restoran.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Plain CRUD over guests; all handlers forward to MellanexCrudController helpers, which do the
/// work with IMisafirServisi.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MisafirlerController : MellanexCrudController<MisafirReq, MisafirRes, IMisafirServisi>
{
    /// <summary>
    /// The service goes to the base constructor, where the inherited helpers use it. This class
    /// declares no field of its own.
    /// </summary>
    public MisafirlerController(IMisafirServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Misafirler")]
    public Task<ActionResult> Listele(ODataQueryOptions<MisafirRes> queryOptions) => this.ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Misafirler")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => this.GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Ekle", Menu = "Misafirler")]
    public Task<ActionResult> Ekle([FromBody] MisafirReq req) => this.EkleAsync(req);

    /// <summary>
    /// The body is a JSON array of MisafirReq handed to TopluEkleAsync as one list. Unlike Ekle,
    /// Garson is not listed in RolKisiti here.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Toplu ekle", Menu = "Misafirler")]
    public Task<ActionResult> TopluEkle([FromBody] List<MisafirReq> istekler) => this.TopluEkleAsync(istekler);

    /// <summary>
    /// The id comes from the route and the data from the body, and both go to GuncelleAsync. A
    /// non-Guid id fails binding and gets a 400 from [ApiController].
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Misafirler")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MisafirReq req) => this.GuncelleAsync(id, req);

    /// <summary>
    /// Only Yonetici is listed in RolKisiti here, matching TopluEkle rather than Ekle and Guncelle.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Misafirler")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => this.SilAsync(id);
}
