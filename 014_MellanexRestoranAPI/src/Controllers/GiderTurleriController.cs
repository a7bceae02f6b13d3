/*
 * Manages expense types through the generic MellanexCrudController, with each action delegating to
 * an inherited helper backed by IGiderTuruServisi. The Muhasebe ModulKisiti and the
 * "muhasebe.giderturu" OzellikKisiti key sit on the class, so every action is subject to them as
 * well as to authentication. Listing and fetching by id have no role limit; add, bulk add, update
 * and delete are for Yonetici.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
[ModulKisiti(LisansModulu.Muhasebe)]
[OzellikKisiti("muhasebe.giderturu")]
public class GiderTurleriController : MellanexCrudController<GiderTuruReq, GiderTuruRes, IGiderTuruServisi>
{
    /// <summary>
    /// Nothing is stored here; the base class keeps the service.
    /// </summary>
    public GiderTurleriController(IGiderTuruServisi servis) : base(servis)
    {
    }

    #region Liste

    /// <summary>
    /// The query string's OData options are bound into queryOptions and passed to ListeleAsync
    /// unchanged.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Definition = "Listele", ActionType = ActionType.Read, Menu = "GiderTurleri")]
    public Task<ActionResult> Listele(ODataQueryOptions<GiderTuruRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    #endregion

    #region Id Ile Getir

    [HttpGet("{id}")]
    [AuthorizeDefinition(Definition = "Id ile getir", ActionType = ActionType.Read, Menu = "GiderTurleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    #endregion

    #region Ekle

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Ekle", ActionType = ActionType.Write, Menu = "GiderTurleri")]
    public Task<ActionResult> Ekle([FromBody] GiderTuruReq req)
    {
        return EkleAsync(req);
    }

    #endregion

    #region Toplu Ekle

    /// <summary>
    /// Takes several expense types in one JSON array; TopluEkleAsync handles empty or partly
    /// invalid batches.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Toplu ekle", ActionType = ActionType.Write, Menu = "GiderTurleri")]
    public Task<ActionResult> TopluEkle([FromBody] List<GiderTuruReq> istekler)
    {
        return TopluEkleAsync(istekler);
    }

    #endregion

    #region Guncelle

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Güncelle", ActionType = ActionType.Update, Menu = "GiderTurleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] GiderTuruReq req)
    {
        return GuncelleAsync(id, req);
    }

    #endregion

    #region Sil

    /// <summary>
    /// Only the route id is sent; SilAsync decides what deleting an expense type does.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Sil", ActionType = ActionType.Delete, Menu = "GiderTurleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }

    #endregion
}
