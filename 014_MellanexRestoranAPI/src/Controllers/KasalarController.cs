/*
 * Maps each HTTP verb for cash-register records to a helper inherited from MellanexCrudController,
 * which is typed with KasaReq, KasaRes and IKasaServisi. The class holds no state of its own.
 * Reads are open to any caller who passes the class-level checks, while every write action,
 * including bulk insert, adds RolKisiti(Yonetici).
 */
using Microsoft.AspNetCore.Authorization;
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

/// <summary>
/// Every action here needs the "Mellanex" scheme, the Kasa licence module and the "finans.kasa"
/// feature together; role checks on the write actions are added on top of these, never in place of
/// them.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Finans)]
[OzellikKisiti("finans.kasa")]
public class KasalarController : MellanexCrudController<KasaReq, KasaRes, IKasaServisi>
{
    /// <summary>
    /// The service is handed to the base class, whose helpers perform all the work for the actions
    /// below.
    /// </summary>
    public KasalarController(IKasaServisi servis) : base(servis)
    {
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Kasalar")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<KasaRes> queryOptions) => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Kasalar")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Kasalar")]
    public Task<ActionResult> Ekle([FromBody] KasaReq req) => EkleAsync(req);

    /// <summary>
    /// The literal toplu segment keeps bulk insert apart from the plain POST; the whole list
    /// arrives in one body and is passed as one call.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Kasalar")]
    public Task<ActionResult> TopluEkle([FromBody] List<KasaReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Kasalar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KasaReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Kasalar")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
