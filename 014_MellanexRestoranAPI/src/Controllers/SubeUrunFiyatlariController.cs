/*
 * Provides create, read, update and delete endpoints for per-branch product prices by binding
 * routes onto the generic base controller, which works through the injected price service. Each
 * action is a one-line forward to the matching base method, so result wrapping and any validation
 * happen in the base class or the service. The class itself adds only routes, the authentication
 * scheme, and per-action permission and role metadata.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class SubeUrunFiyatlariController : MellanexCrudController<SubeUrunFiyatReq, SubeUrunFiyatRes, ISubeUrunFiyatService>
    {

        /// <summary>
        /// The service goes straight to the base constructor; this class keeps no fields of its
        /// own.
        /// </summary>
        public SubeUrunFiyatlariController(ISubeUrunFiyatService servis) : base(servis)
        {
        }

        /// <summary>
        /// OData options from the query string, such as $filter or $top, are bound into
        /// queryOptions and handed to ListeleAsync unchanged.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> Listele(ODataQueryOptions<SubeUrunFiyatRes> queryOptions) => ListeleAsync(queryOptions);

        /// <summary>
        /// The {id} route has no guid constraint. A value that cannot bind to Guid leaves a
        /// model-state error, which the ApiController attribute answers with a 400 before this body
        /// runs.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        /// <summary>
        /// Every write is admin only, while reads need just the Mellanex scheme and the matching
        /// read permission.
        /// </summary>
        [HttpPost]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> Ekle([FromBody] SubeUrunFiyatReq req) => EkleAsync(req);

        /// <summary>
        /// The extra toplu segment keeps bulk insert apart from the single Ekle POST on the root
        /// route; the whole list goes to the base in one call.
        /// </summary>
        [HttpPost("toplu")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> TopluEkle([FromBody] List<SubeUrunFiyatReq> istekler) => TopluEkleAsync(istekler);

        /// <summary>
        /// The id from the route and the body are passed on separately, so any check that they
        /// refer to the same record is left to the base or the service.
        /// </summary>
        [HttpPut("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] SubeUrunFiyatReq req) => GuncelleAsync(id, req);

        /// <summary>
        /// Deletion by id is restricted to the same admin role as the other writes.
        /// </summary>
        [HttpDelete("{id}")]
        [RolKisiti(PersonelRol.Yonetici)]
        [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "SubeUrunFiyatlari")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
