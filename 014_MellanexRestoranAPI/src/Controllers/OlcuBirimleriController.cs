/*
 * Provides list, get, add, bulk add, update and delete for OlcuBirimi records, delegating each
 * call to the MellanexCrudController helper that uses IOlcuBirimiServisi. Routing resolves to
 * api/OlcuBirimleri. Access is gated at class level by the "Mellanex" scheme and by ModulKisiti
 * for LisansModulu.HizliSatis. At method level, the write actions add RolKisiti with
 * PersonelRol.Yonetici and an AuthorizeDefinition whose ActionType follows the verb.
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
    [ModulKisiti(new[] { LisansModulu.HizliSatis })]
    [Authorize(AuthenticationSchemes = "Mellanex")]
    public class OlcuBirimleriController : MellanexCrudController<OlcuBirimiReq, OlcuBirimiRes, IOlcuBirimiServisi>
    {
        // There are no extra dependencies; the single service goes straight to the base.
        public OlcuBirimleriController(IOlcuBirimiServisi servis) : base(servis) { }

        // Query options such as $filter and $orderby are bound against OlcuBirimiRes and handed to
        // ListeleAsync.
        [HttpGet]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Reading, Definition = "Listele")]
        public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<OlcuBirimiRes> queryOptions) =>
            ListeleAsync(queryOptions);

        // A route value that is not a Guid fails binding and returns 400 before GetirAsync.
        [HttpGet("{id}")]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Reading, Definition = "Id ile getir")]
        public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);

        [HttpPost]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Writing, Definition = "Ekle")]
        public Task<ActionResult> Ekle([FromBody] OlcuBirimiReq req) => EkleAsync(req);

        // The "toplu" literal keeps this POST apart from the "{id}" routes; the list body goes in
        // one call.
        [HttpPost("toplu")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Writing, Definition = "Toplu ekle")]
        public Task<ActionResult> TopluEkle([FromBody] List<OlcuBirimiReq> istekler) => TopluEkleAsync(istekler);

        // The id and the body are bound from different sources and forwarded together without
        // being compared.
        [HttpPut("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Updating, Definition = "Güncelle")]
        public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] OlcuBirimiReq req) => GuncelleAsync(id, req);

        // Deletion takes only the route Guid; there is no request body.
        [HttpDelete("{id}")]
        [RolKisiti(new[] { PersonelRol.Yonetici })]
        [AuthorizeDefinition(Menu = "OlcuBirimleri", ActionType = ActionType.Deleting, Definition = "Sil")]
        public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
    }
}
