/*
 * Exposes CRUD endpoints for KDS stations by mapping each HTTP verb to a helper inherited from
 * MellanexCrudController, typed with KdsIstasyonReq, KdsIstasyonRes and IKdsIstasyonService. At
 * class level it requires only the Mellanex authentication scheme, with no module or feature
 * attribute. Reads are open to any authenticated caller who passes AuthorizeDefinition, while
 * every write action adds RolKisiti(Yonetici).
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

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class KdsIstasyonlariController : MellanexCrudController<KdsIstasyonReq, KdsIstasyonRes, IKdsIstasyonService>
{
    /// <summary>
    /// The base class keeps the service and uses it in every inherited helper.
    /// </summary>
    public KdsIstasyonlariController(IKdsIstasyonService servis) : base(servis)
    {
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<KdsIstasyonRes> queryOptions) => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> Ekle([FromBody] KdsIstasyonReq req) => EkleAsync(req);

    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> TopluEkle([FromBody] List<KdsIstasyonReq> istekler) => TopluEkleAsync(istekler);

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] KdsIstasyonReq req) => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "KdsIstasyonlari")]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
