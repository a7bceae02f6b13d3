/*
 * Exposes model records through list, get, single add, bulk add, update and delete endpoints. Each
 * endpoint forwards to a MellanexCrudController helper, backed by the injected IModelServisi.
 * Listele and Getir carry only an AuthorizeDefinition under the Modeller menu. Every write
 * endpoint (Ekle, TopluEkle, Guncelle and Sil) also carries RolKisiti with PersonelRol.Yonetici
 * alone. This differs from MisafirlerController, where Garson is also listed for Ekle and
 * Guncelle.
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
/// Every endpoint here sits behind the LisansModulu.HizliSatis license check at class level, on top of
/// authentication.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.HizliSatis)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class ModellerController : MellanexCrudController<ModelReq, ModelRes, IModelServisi>
{
    /// <summary>
    /// The service is passed to the base constructor, and the inherited helpers work through it.
    /// </summary>
    public ModellerController(IModelServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Modeller")]
    public Task<ActionResult> Listele(ODataQueryOptions<ModelRes> queryOptions) => this.ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Modeller")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => this.GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Ekle", Menu = "Modeller")]
    public Task<ActionResult> Ekle([FromBody] ModelReq req) => this.EkleAsync(req);

    /// <summary>
    /// A JSON array of ModelReq arrives in one body and goes to TopluEkleAsync as a single list.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Toplu ekle", Menu = "Modeller")]
    public Task<ActionResult> TopluEkle([FromBody] List<ModelReq> istekler) => this.TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Modeller")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] ModelReq req) => this.GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Modeller")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => this.SilAsync(id);
}
