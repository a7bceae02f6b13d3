/*
 * Offers list, get, add, bulk add, update and delete for income slips by forwarding each request
 * to the matching helper of MellanexCrudController, which works with IGelirFisiServisi. Besides
 * the authentication scheme, the class carries ModulKisiti for the Muhasebe module and an
 * OzellikKisiti feature key, so both cover every action. Reads carry no RolKisiti, while each
 * write is limited to Yonetici.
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
[OzellikKisiti("muhasebe.gelirfisi")]
public class GelirFisleriController : MellanexCrudController<GelirFisiReq, GelirFisiRes, IGelirFisiServisi>
{
    /// <summary>
    /// The service goes only to the base class; this controller keeps no field of its own.
    /// </summary>
    public GelirFisleriController(IGelirFisiServisi servis) : base(servis)
    {
    }

    #region Liste

    /// <summary>
    /// ODataQueryOptions is bound from the query string ($filter, $orderby, $top and the like) and
    /// handed unchanged to ListeleAsync.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Definition = "Listele", ActionType = ActionType.Read, Menu = "GelirFisleri")]
    public Task<ActionResult> Listele(ODataQueryOptions<GelirFisiRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    #endregion

    #region Id Ile Getir

    [HttpGet("{id}")]
    [AuthorizeDefinition(Definition = "Id ile getir", ActionType = ActionType.Read, Menu = "GelirFisleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    #endregion

    #region Ekle

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Ekle", ActionType = ActionType.Write, Menu = "GelirFisleri")]
    public Task<ActionResult> Ekle([FromBody] GelirFisiReq req)
    {
        return EkleAsync(req);
    }

    #endregion

    #region Toplu Ekle

    /// <summary>
    /// Accepts a JSON array of requests in one body. TopluEkleAsync decides how an empty list or a
    /// batch with failing items is treated.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Toplu ekle", ActionType = ActionType.Write, Menu = "GelirFisleri")]
    public Task<ActionResult> TopluEkle([FromBody] List<GelirFisiReq> istekler)
    {
        return TopluEkleAsync(istekler);
    }

    #endregion

    #region Guncelle

    /// <summary>
    /// The id comes from the route and the body from JSON; GuncelleAsync decides whether they must
    /// agree.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Güncelle", ActionType = ActionType.Update, Menu = "GelirFisleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] GelirFisiReq req)
    {
        return GuncelleAsync(id, req);
    }

    #endregion

    #region Sil

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Definition = "Sil", ActionType = ActionType.Delete, Menu = "GelirFisleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }

    #endregion
}
