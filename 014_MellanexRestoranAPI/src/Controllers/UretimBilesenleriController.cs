/*
 * Exposes production components under api/UretimBilesenleri by forwarding each action to the
 * matching helper of MellanexCrudController, which holds the injected service. The class adds no
 * logic of its own. It only sets the routes, the Stok module and "stok.uretim" feature
 * requirements, and the per-action permission definitions. RolKisiti appears on the three write
 * actions and on neither of the two reads.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Query;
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

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes="Mellanex")]
[ModulKisiti(LisansModulu.Stok)]
[OzellikKisiti("stok.uretim")]
public class UretimBilesenleriController : MellanexCrudController<UretimBilesenReq, UretimBilesenRes, IUretimBilesenServisi>
{
    /// <summary>
    /// The service goes straight to the base constructor and this class keeps no reference of its
    /// own, so every call goes through the base helpers.
    /// </summary>
    public UretimBilesenleriController(IUretimBilesenServisi servis) : base(servis) { }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "UretimBilesenleri")]
    public Task<ActionResult> Listele(ODataQueryOptions<UretimBilesenRes> queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// Guid route binding rejects ids that are not Guids before GetirAsync runs.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "UretimBilesenleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "UretimBilesenleri")]
    public Task<ActionResult> Ekle([FromBody] UretimBilesenReq req)
        => EkleAsync(req);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "UretimBilesenleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UretimBilesenReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "UretimBilesenleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
