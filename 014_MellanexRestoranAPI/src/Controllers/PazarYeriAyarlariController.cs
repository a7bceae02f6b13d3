/*
 * Exposes CRUD for marketplace platform settings through the shared MellanexCrudController helpers
 * and the injected settings service. The class-level ModulKisiti names LisansModulu.Restoran, so
 * every action sits behind that module check as well as the Mellanex scheme. Reads are open to any
 * authenticated caller, and the four write actions add RolKisiti with Yonetici.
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

/// <summary>Pazar yeri platform ayarları. Erişim `ModulKisitiAttribute` ile
/// KDS modülüne bağlıdır; ekleme, güncelleme ve silme yalnız Admin içindir.</summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class PazarYeriAyarlariController : MellanexCrudController<PazarYeriAyarReq, PazarYeriAyarRes, IPazarYeriAyarService>
{
    /// <summary>
    /// The service is handed to the base class, which the helper calls below use.
    /// </summary>
    public PazarYeriAyarlariController(IPazarYeriAyarService servis) : base(servis)
    {
    }

    /// <summary>
    /// OData query options are bound from the query string and passed through as they are.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<PazarYeriAyarRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> Ekle([FromBody] PazarYeriAyarReq req)
        => EkleAsync(req);

    /// <summary>
    /// Bulk insert takes a JSON array of the same request shape as a single add.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> TopluEkle([FromBody] List<PazarYeriAyarReq> istekler)
        => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] PazarYeriAyarReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// Deletion is keyed only by the route id, and no body is read.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "PazarYeriAyarlari")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
