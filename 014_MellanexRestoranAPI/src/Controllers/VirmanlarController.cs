/*
 * Exposes virman records over REST by forwarding each HTTP action to the helper of the same name
 * inherited from MellanexCrudController. The base type is closed over VirmanReq for input,
 * VirmanRes for output and IVirmanServisi as the service. The controller holds no state of its
 * own, and each action is a one-line forward. The two reads carry no RolKisiti, while add, bulk
 * add, update and delete each name only PersonelRol.Yonetici.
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

/// <summary>
/// Every action needs the "Mellanex" authentication scheme, the Finans licence module and the
/// "finans.virman" feature; the role attributes below narrow this further.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Finans)]
[OzellikKisiti("finans.virman")]
public class VirmanlarController
    : MellanexCrudController<VirmanReq, VirmanRes, IVirmanServisi>
{
    /// <summary>
    /// The service is handed only to the base constructor and no field keeps it here, so every
    /// action reaches it through the inherited helpers.
    /// </summary>
    public VirmanlarController(IVirmanServisi servis) : base(servis)
    {
    }

    /// <summary>
    /// queryOptions is nullable, so a plain GET with no OData query parts still binds and null is
    /// passed on to ListeleAsync unchanged.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Virmanlar")]
    public Task<ActionResult> Listele(ODataQueryOptions<VirmanRes>? queryOptions)
        => ListeleAsync(queryOptions);

    /// <summary>
    /// Under ApiController, an id segment that does not bind to a Guid produces an automatic 400
    /// before GetirAsync runs.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Virmanlar")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Virmanlar")]
    public Task<ActionResult> Ekle([FromBody] VirmanReq req)
        => EkleAsync(req);

    /// <summary>
    /// The literal "toplu" segment routes POST api/Virmanlar/toplu here, and its JSON array body
    /// reaches TopluEkleAsync as a single list.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Virmanlar")]
    public Task<ActionResult> TopluEkle([FromBody] List<VirmanReq> istekler)
        => TopluEkleAsync(istekler);

    /// <summary>
    /// The id comes from the route and the record from the body, and both go to GuncelleAsync
    /// without being compared here.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Virmanlar")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] VirmanReq req)
        => GuncelleAsync(id, req);

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Virmanlar")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
