/*
 * Routes cash movement requests onto the inherited MellanexCrudController helpers. Each action is
 * a single delegation to ListeleAsync, GetirAsync, EkleAsync, TopluEkleAsync, GuncelleAsync or
 * SilAsync over IKasaHareketServisi. The class attributes apply to every action, so a caller must
 * authenticate with the Mellanex scheme and pass both the module and feature constraints in
 * addition to any action-level rule. Beyond that, reads need no role and the four writing actions
 * require Yonetici.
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

/// <summary>
/// Nakit masası ve kasa hareketleri. Yalniz Muhasebe paketi + Ozellik finans.kasahareket.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Muhasebe)]
[OzellikKisiti("finans.kasahareket")]
public class KasaHareketlerController : MellanexCrudController<KasaHareketReq, KasaHareketRes, IKasaHareketServisi>
{
    /// <summary>
    /// The service is forwarded to the base class, and the inherited helpers use that instance.
    /// </summary>
    public KasaHareketlerController(IKasaHareketServisi servis) : base(servis) { }

    /// <summary>
    /// Query options are bound against KasaHareketRes, so $filter and $orderby name response
    /// properties.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Listele", ActionType = ActionType.Reading)]
    public Task<ActionResult> Listele(ODataQueryOptions<KasaHareketRes> queryOptions) => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Id ile getir", ActionType = ActionType.Reading)]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> Ekle([FromBody] KasaHareketReq req) => EkleAsync(req);

    /// <summary>
    /// Bulk insert posts to api/KasaHareketler/toplu with an array body, while the plain POST above
    /// takes a single KasaHareketReq.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Toplu ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> TopluEkle([FromBody] List<KasaHareketReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Güncelle", ActionType = ActionType.Updating)]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KasaHareketReq req) => GuncelleAsync(id, req);

    /// <summary>
    /// Deletion takes only the route Guid and, like the other writes, requires Yonetici.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = nameof(MenuAdlari.KasaHareketler), Definition = "Sil", ActionType = ActionType.Deleting)]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
