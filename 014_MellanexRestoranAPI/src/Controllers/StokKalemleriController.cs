/*
 * Serves the StokKalem endpoints by passing each request to the helpers inherited from
 * MellanexCrudController, which is built with the IStokKalemService from the primary constructor.
 * The two reading actions rely on the class attributes alone. The four writing actions also carry
 * RolKisiti(PersonelRol.Yonetici).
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
/// These are the same module and StokMiktariGizle attributes as on StokHareketleriController,
/// applied to every action under api/StokKalemleri.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok)]
[StokMiktariGizle]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class StokKalemleriController(IStokKalemService servis) :
    MellanexCrudController<StokKalemReq, StokKalemRes, IStokKalemService>(servis)
{
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "StokKalemleri")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<StokKalemRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "StokKalemleri")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "StokKalemleri")]
    public Task<ActionResult> Ekle([FromBody] StokKalemReq req)
        => EkleAsync(req);

    /// <summary>
    /// The JSON array body binds to a List&lt;StokKalemReq&gt;; an empty array arrives as an empty
    /// list and goes to TopluEkleAsync as it is.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "StokKalemleri")]
    public Task<ActionResult> TopluEkle([FromBody] List<StokKalemReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "StokKalemleri")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] StokKalemReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "StokKalemleri")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
