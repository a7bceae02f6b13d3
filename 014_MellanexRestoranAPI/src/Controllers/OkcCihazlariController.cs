/*
 * Exposes OkcCihaz records through the shared CRUD controller base, with every action a one-line
 * hand-off to an inherited helper that uses IOkcCihazService. On top of the "Mellanex" scheme, the
 * class carries ModulKisiti for LisansModulu.HizliSatis, so that attribute applies to all six
 * actions. Reads need nothing more. Add, bulk add, update and delete also carry RolKisiti for
 * PersonelRol.Yonetici.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;

namespace Mellanex.Restoran.API.Controllers
{
    /// <summary>
    /// Attributes at class level apply to every action below, so ModulKisiti and Authorize do not
    /// need repeating on each method.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [ModulKisiti(new[] { LisansModulu.HizliSatis, LisansModulu.HizliSatis })]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class OkcCihazlariController : MellanexCrudController<OkcCihazReq, OkcCihazRes, IOkcCihazService>
    {
        // The service is stored only by the base class and shared by all six actions.
        public OkcCihazlariController(IOkcCihazService servis) : base(servis) { }

        // The OData query string is bound against OkcCihazRes, so filters and sorts must use that
        // type's property names.
        [HttpGet]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Reading, Definition = "Listele")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<OkcCihazRes> queryOptions) =>
            ListeleAsync(queryOptions);

        // The Guid comes from the route; an unparsable segment returns 400 under [ApiController]
        // instead of reaching GetirAsync.
        [HttpGet("{id}")]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        [HttpPost]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Writing, Definition = "Ekle")]
        public Task<ActionResult> Ekle([FromBody] OkcCihazReq req) => EkleAsync(req);

        // Bulk add takes a JSON array of OkcCihazReq and makes one TopluEkleAsync call for the
        // whole list.
        [HttpPost("toplu")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
        public Task<ActionResult> TopluEkle([FromBody] List<OkcCihazReq> istekler) => TopluEkleAsync(istekler);

        // The route id says which record to change, and the body carries the new values; both go
        // to GuncelleAsync unchanged.
        [HttpPut("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] OkcCihazReq req) => GuncelleAsync(id, req);

        // Delete needs only the route id and returns whatever SilAsync produces.
        [HttpDelete("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OkcCihazlari", ActionType = ActionType.Deleting, Definition = "Sil")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
