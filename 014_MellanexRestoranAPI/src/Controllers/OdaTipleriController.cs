/*
 * Serves OdaTipi records over HTTP. Each action binds its input from the route, the JSON body or
 * the OData query string and passes it unchanged to the inherited helper of the same name, which
 * works through the injected IOdaTipiServisi. Routes sit under api/OdaTipleri, and every call
 * needs the "Mellanex" authentication scheme. The four write actions also carry RolKisiti with
 * PersonelRol.Yonetici, which the two read actions lack.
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
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class OdaTipleriController : MellanexCrudController<OdaTipiReq, OdaTipiRes, IOdaTipiServisi>
    {
        /// <summary>
        /// The service goes only to the base constructor, so this class holds no state of its own.
        /// </summary>
        public OdaTipleriController(IOdaTipiServisi servis) : base(servis) { }

        /// <summary>
        /// The OData options are typed to OdaTipiRes, so a $filter or $orderby names response
        /// fields, not request fields.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Reading, Definition = "Listele")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<OdaTipiRes> queryOptions) =>
            ListeleAsync(queryOptions);

        /// <summary>
        /// Under [ApiController], an id segment that does not parse as a Guid fails model binding
        /// and gets a 400 response before GetirAsync runs.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        [HttpPost]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Writing, Definition = "Ekle")]
        public Task<ActionResult> Ekle([FromBody] OdaTipiReq req) => EkleAsync(req);

        /// <summary>
        /// The literal "toplu" segment, used with POST, does not overlap the "{id}" routes, which
        /// use GET, PUT and DELETE.
        /// </summary>
        [HttpPost("toplu")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
        public Task<ActionResult> TopluEkle([FromBody] List<OdaTipiReq> istekler) => TopluEkleAsync(istekler);

        /// <summary>
        /// The route id and the body are passed separately, and this action does not compare them.
        /// </summary>
        [HttpPut("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] OdaTipiReq req) => GuncelleAsync(id, req);

        [HttpDelete("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OdaTipleri", ActionType = ActionType.Deleting, Definition = "Sil")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
