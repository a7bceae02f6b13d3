/*
 * Serves products over HTTP. Besides the generic list, get, add, bulk add, update and delete
 * actions forwarded to MellanexCrudController, it adds three routes that call IUrunService
 * directly: one returns a product's photo, one copies a product into another UrunModulu, and one
 * lists combo suggestions. The photo route builds its own file or 404 response, while the copy and
 * combo routes hand service results to MellanexResult. Combo suggestions are the only read here
 * with a RolKisiti, open to Kasiyer, Garson and Yonetici.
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
/// Every action needs the Mellanex authentication scheme; each action then adds its own role and
/// menu permission checks on top.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class UrunlerController
    : MellanexCrudController<UrunReq, UrunRes, IUrunService>
{
    /// <summary>
    /// This is kept alongside the base reference so the extra actions can call FotoGetirAsync,
    /// KopyalaAsync and KomboOnerileriGetirAsync, which the generic helpers do not offer.
    /// </summary>
    private readonly IUrunService _urunServis;
    public UrunlerController(IUrunService servis) : base(servis) => _urunServis = servis;

    /// <summary>
    /// Urune atanmis fotografi WebP byte olarak doner.
    /// </summary>
    [HttpGet("{id}/foto")]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Reading, Definition = "Id ile getir")]
    public async Task<ActionResult> Foto([FromRoute] Guid id)
    {
        // The result is used as a byte array, since it has a Length and feeds File, and the next
        // line allows for it being null.
        var foto = await _urunServis.FotoGetirAsync(id);
        // Null and zero-length results both become 404. The null test comes first, so the
        // short-circuiting || never reads Length on null.
        if (foto is null || foto.Length == 0)
            return NotFound();

        // File wraps the bytes in a FileContentResult with content type image/webp, sending them
        // exactly as the service returned them.
        return File(foto, "image/webp");
    }

    /// <summary>
    /// Secilen urunu baska urun moduluna kopyalar.
    /// </summary>
    [HttpPost("{id}/kopyala")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Writing, Definition = "Ekle")]
    public async Task<ActionResult> Kopyala([FromRoute] Guid id, [FromQuery] UrunModulu hedefModul)
    {
        // The target module comes from the query string, and the result mapping is left to
        // MellanexResult, as in the base CRUD actions.
        var res = await _urunServis.KopyalaAsync(id, hedefModul);
        return MellanexResult(res);
    }

    /// <summary>
    /// Bir urun icin kombo onerilerini doner.
    /// </summary>
    [HttpGet("{id}/kombo-onerileri")]
    [RolKisiti(PersonelRol.Kasiyer, PersonelRol.Garson, PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Reading, Definition = "Urunun kombo menu onerileri")]
    public async Task<ActionResult> KomboOnerileri([FromRoute] Guid id)
    {
        // The id names the product whose suggestions are wanted, and the service result goes
        // unchanged to MellanexResult.
        var res = await _urunServis.KomboOnerileriGetirAsync(id);
        return MellanexResult(res);
    }

    /// <summary>
    /// The routes "{id}/foto", "{id}/kopyala" and "{id}/kombo-onerileri" each have two segments, so
    /// they never compete with the single-segment "{id}" route below.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Reading, Definition = "Listele")]
    public Task<ActionResult> Listele(ODataQueryOptions<UrunRes> queryOptions)
        => ListeleAsync(queryOptions);

    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Reading, Definition = "Id ile getir")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
        => GetirAsync(id);

    /// <summary>
    /// From here on, every write action requires RolKisiti(PersonelRol.Yonetici), the same role the
    /// Kopyala route uses.
    /// </summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Writing, Definition = "Ekle")]
    public Task<ActionResult> Ekle([FromBody] UrunReq req)
        => EkleAsync(req);

    /// <summary>
    /// Toplu urun yukleme.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
    public Task<ActionResult> TopluEkle([FromBody] List<UrunReq> istekler)
        => TopluEkleAsync(istekler);

    /// <summary>
    /// The route id and the body req are bound separately and passed together to GuncelleAsync.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Updating, Definition = "Güncelle")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UrunReq req)
        => GuncelleAsync(id, req);

    /// <summary>
    /// A route id that is not a valid Guid is rejected with 400 by [ApiController] before SilAsync
    /// runs.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Urunler", ActionType = ActionType.Deleting, Definition = "Sil")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
        => SilAsync(id);
}
