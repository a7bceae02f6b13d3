/*
 * Exposes CRUD endpoints for scale settings, but only when the HizliSatis license module applies.
 * Every action hands its work to a protected helper on MellanexCrudController, which was given the
 * ITartiAyariService through the primary constructor. Reads only need the Mellanex scheme and the
 * AuthorizeDefinition entry. Adding, bulk adding, updating and deleting also require the Yonetici
 * role.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.HizliSatis)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class TartiAyarlariController(ITartiAyariService servis) : MellanexCrudController<TartiAyariReq, TartiAyariRes, ITartiAyariService>(servis)
{
    [HttpGet]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "TartiAyarlari")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<TartiAyariRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    [HttpGet("{id}")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Id ile getir", Menu = "TartiAyarlari")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Ekle", Menu = "TartiAyarlari")]
    public Task<ActionResult> Ekle([FromBody] TartiAyariReq req)
    {
        return EkleAsync(req);
    }

    /// <summary>
    /// The "toplu" segment keeps this list-bodied POST separate from the single-item POST on the
    /// bare route.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Toplu ekle", Menu = "TartiAyarlari")]
    public Task<ActionResult> TopluEkle([FromBody] List<TartiAyariReq> istekler)
    {
        return TopluEkleAsync(istekler);
    }

    /// <summary>
    /// The target id comes from the route and the new values from the body, and both go unchanged
    /// to the base helper.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Güncelle", Menu = "TartiAyarlari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] TartiAyariReq req)
    {
        return GuncelleAsync(id, req);
    }

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Deleting, Definition = "Sil", Menu = "TartiAyarlari")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }
}
