/*
 * Manages printer records through the CRUD helpers inherited from MellanexCrudController and adds
 * one endpoint that runs an IYaziciTarayici scan. Tara does not use the base helpers: it calls the
 * scanner synchronously and wraps whatever comes back in a 200 response. RolKisiti on add, bulk
 * add and update names Yonetici, Kasiyer and Garson, while delete names only Yonetici. The reads,
 * including the scan, carry no role attribute.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class YazicilarController
    : MellanexCrudController<YaziciReq, YaziciRes, IYaziciService>
{
    /// <summary>
    /// This is the only state the class adds to its base. It is set once in the constructor and
    /// used only by Tara.
    /// </summary>
    private readonly IYaziciTarayici tarayici;

    public YazicilarController(IYaziciService servis, IYaziciTarayici tarayici) : base(servis)
    {
        this.tarayici = tarayici;
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Yazicilar")]
    public Task<ActionResult> Listele(ODataQueryOptions<YaziciRes>? queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// Routing ranks a literal segment above a parameter, so GET api/Yazicilar/tara reaches this
    /// action instead of being taken as an {id}. It reuses the Reading "Listele" definition of the
    /// list action, and the response waits until the synchronous Tara call returns.
    /// </summary>
    [HttpGet("tara")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Yazicilar")]
    public ActionResult Tara()
        => this.Ok(tarayici.Tara());

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Yazicilar")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// Update below names the same three roles, so a Garson can add and edit printers but not
    /// delete them.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Yazicilar")]
    public Task<ActionResult> Ekle([FromBody] YaziciReq req)
        => EkleAsync(req);

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Yazicilar")]
    public Task<ActionResult> TopluEkle([FromBody] List<YaziciReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Yazicilar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] YaziciReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// Delete is narrower than the other writes and names only Yonetici.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Yazicilar")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
