/*
 * Maps the chart-of-accounts routes onto the generic CRUD helpers inherited from
 * MellanexCrudController, so each action body is a one-line delegation and the behaviour sits in
 * the base class and IHesapPlaniServisi. The class attributes apply to every action: the Mellanex
 * authentication scheme, the Muhasebe module constraint and the muhasebe.hesapplani feature
 * constraint. Reads need nothing beyond these, while all four writing actions also require the
 * Yonetici role.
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
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Muhasebe)]
[OzellikKisiti("muhasebe.hesapplani")]
public class HesapPlanlariController : MellanexCrudController<HesapPlaniReq, HesapPlaniRes, IHesapPlaniServisi>
{
    /// <summary>
    /// The service goes only to the base constructor; the inherited helpers use it, and this class
    /// keeps no reference of its own.
    /// </summary>
    public HesapPlanlariController(IHesapPlaniServisi servis) : base(servis) { }

    /// <summary>
    /// The OData options are typed on HesapPlaniRes, so query option property names refer to the
    /// response shape, not the request shape.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Listele", ActionType = ActionType.Reading)]
    public Task<ActionResult> Listele(ODataQueryOptions<HesapPlaniRes> queryOptions) => ListeleAsync(queryOptions);

    /// <summary>
    /// A route id that does not parse as a Guid fails model binding, and ApiController then answers
    /// 400 before GetirAsync runs.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Id ile getir", ActionType = ActionType.Reading)]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> Ekle([FromBody] HesapPlaniReq req) => EkleAsync(req);

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Toplu ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> TopluEkle([FromBody] List<HesapPlaniReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Güncelle", ActionType = ActionType.Updating)]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] HesapPlaniReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.HesapPlanlari), Definition = "Sil", ActionType = ActionType.Deleting)]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
