/*
 * Publishes OdaReq and OdaRes records as a REST resource with six actions. Each action makes one
 * call to an inherited helper and returns that helper's task unchanged. Any authenticated caller
 * can reach the two reads. The four writes also need RolKisiti with PersonelRol.Yonetici, and each
 * write carries an AuthorizeDefinition whose ActionType matches its HTTP verb.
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
    /// Every route sits under api/Odalar and needs the "Mellanex" authentication scheme; the CRUD
    /// work itself lives in MellanexCrudController and is driven by IOdaServisi.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class OdalarController : MellanexCrudController<OdaReq, OdaRes, IOdaServisi>
    {
        /// <summary>
        /// The constructor only forwards the service, so every action works on the single
        /// IOdaServisi instance held by the base class.
        /// </summary>
        public OdalarController(IOdaServisi servis) : base(servis) { }

        /// <summary>
        /// ODataQueryOptions is bound from query-string options such as $filter, $top or $orderby,
        /// checked against the OdaRes shape, and then handed to ListeleAsync.
        /// </summary>
        [HttpGet]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Reading, Definition = "Listele")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<OdaRes> queryOptions) =>
            ListeleAsync(queryOptions);

        /// <summary>
        /// The route id must be a Guid; under [ApiController], a value such as "abc" fails binding
        /// and returns 400 before GetirAsync is reached.
        /// </summary>
        [HttpGet("{id}")]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        /// <summary>
        /// One OdaReq is read from the JSON body; [ApiController] rejects an invalid model state
        /// with 400 before EkleAsync runs.
        /// </summary>
        [HttpPost]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Writing, Definition = "Ekle")]
        public Task<ActionResult> Ekle([FromBody] OdaReq req) => EkleAsync(req);

        /// <summary>
        /// The whole list comes in one JSON array body and is handed over as a single call, so any
        /// per-item handling belongs to TopluEkleAsync.
        /// </summary>
        [HttpPost("toplu")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
        public Task<ActionResult> TopluEkle([FromBody] List<OdaReq> istekler) => TopluEkleAsync(istekler);

        /// <summary>
        /// The id comes from the route and the payload from the body, and both are passed as they
        /// are.
        /// </summary>
        [HttpPut("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] OdaReq req) => GuncelleAsync(id, req);

        /// <summary>
        /// Only the route Guid is needed, and this action reads no body.
        /// </summary>
        [HttpDelete("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "Odalar", ActionType = ActionType.Deleting, Definition = "Sil")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
