/*
 * Maps HTTP routes for CariReq and CariRes onto the generic handlers of MellanexCrudController,
 * backed by ICariService. It adds one search route that calls the service's AraAsync directly and
 * wraps the result with MellanexResult. Reads carry only AuthorizeDefinition. Add, bulk add and
 * update also admit PersonelRol.Garson through RolKisiti, while delete lists only
 * PersonelRol.Yonetici.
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
public class CarilerController : MellanexCrudController<CariReq, CariRes, ICariService>
{
    /// <summary>
    /// The service is handed to the base class, which exposes it as _servis for the Ara action.
    /// </summary>
    public CarilerController(ICariService servis) : base(servis)
    {
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Cariler")]
    public Task<ActionResult> Listele(ODataQueryOptions<CariRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    /// <summary>
    /// The literal "ara" segment takes precedence over the unconstrained {id} route, so GET
    /// api/Cariler/ara reaches this action rather than Getir.
    /// </summary>
    [HttpGet("ara")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Cari ara", Menu = "Cariler")]
    public async Task<ActionResult> Ara([FromQuery] CariTuru tur, [FromQuery] string terim,
        [FromQuery] int sayfa = 0, [FromQuery] int boyut = 20)
    {
        // sayfa defaults to 0 and boyut to 20 when omitted, so ?tur=X&terim=a sends (X, "a", 0,
        // 20). terim has no default and is passed as bound, possibly null.
        var sonuc = await _servis.AraAsync(tur, terim, sayfa, boyut);
        return MellanexResult(sonuc);
    }

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Cariler")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    /// <summary>
    /// Garson is admitted here and in TopluEkle and Guncelle, but not in Sil.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Cariler")]
    public Task<ActionResult> Ekle([FromBody] CariReq req)
    {
        return EkleAsync(req);
    }

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Cariler")]
    public Task<ActionResult> TopluEkle([FromBody] List<CariReq> istekler)
    {
        return TopluEkleAsync(istekler);
    }

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Cariler")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] CariReq req)
    {
        return GuncelleAsync(id, req);
    }

    /// <summary>
    /// Deletion is the only write restricted to PersonelRol.Yonetici alone.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Cariler")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }
}
